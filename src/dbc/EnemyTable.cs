using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Enemy design table as ProtoTool.Load reads it.</summary>
    public class EnemyTable
    {
        public List<Enemy> tlist;
    }
}
