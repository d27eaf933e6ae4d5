using System.Collections.Generic;

namespace dbc
{
    /// <summary>The CityEnemy design table as ProtoTool.Load reads it.</summary>
    public class CityEnemyTable
    {
        public List<CityEnemy> tlist;
    }
}
