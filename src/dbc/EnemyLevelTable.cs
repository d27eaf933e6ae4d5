using System.Collections.Generic;

namespace dbc
{
    /// <summary>The EnemyLevel design table as ProtoTool.Load reads it.</summary>
    public class EnemyLevelTable
    {
        public List<EnemyLevel> tlist;
    }
}
