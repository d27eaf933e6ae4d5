using System.Collections.Generic;

namespace dbc
{
    /// <summary>The YzEnemy design table as ProtoTool.Load reads it.</summary>
    public class YzEnemyTable
    {
        public List<YzEnemy> tlist;
    }
}
