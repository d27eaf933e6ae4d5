using System.Collections.Generic;

namespace dbc
{
    /// <summary>The BaoEnemy design table as ProtoTool.Load reads it.</summary>
    public class BaoEnemyTable
    {
        public List<BaoEnemy> tlist;
    }
}
