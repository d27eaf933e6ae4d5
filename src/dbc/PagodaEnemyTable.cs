using System.Collections.Generic;

namespace dbc
{
    /// <summary>The PagodaEnemy design table as ProtoTool.Load reads it.</summary>
    public class PagodaEnemyTable
    {
        public List<PagodaEnemy> tlist;
    }
}
