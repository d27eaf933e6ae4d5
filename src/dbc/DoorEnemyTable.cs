using System.Collections.Generic;

namespace dbc
{
    /// <summary>The DoorEnemy design table as ProtoTool.Load reads it.</summary>
    public class DoorEnemyTable
    {
        public List<DoorEnemy> tlist;
    }
}
