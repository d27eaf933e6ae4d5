using System.Collections.Generic;

namespace dbc
{
    /// <summary>The DongEnemy design table as ProtoTool.Load reads it.</summary>
    public class DongEnemyTable
    {
        public List<DongEnemy> tlist;
    }
}
