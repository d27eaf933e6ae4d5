using System.Collections.Generic;

namespace dbc
{
    /// <summary>The MapEnemy design table as ProtoTool.Load reads it.</summary>
    public class MapEnemyTable
    {
        public List<MapEnemy> tlist;
    }
}
