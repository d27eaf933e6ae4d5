using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Advanced design table as ProtoTool.Load reads it.</summary>
    public class AdvancedTable
    {
        public List<Advanced> tlist;
    }
}
