using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Explain design table as ProtoTool.Load reads it.</summary>
    public class ExplainTable
    {
        public List<Explain> tlist;
    }
}
