using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Smithy design table as ProtoTool.Load reads it.</summary>
    public class SmithyTable
    {
        public List<Smithy> tlist;
    }
}
