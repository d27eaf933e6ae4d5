using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Hint design table as ProtoTool.Load reads it.</summary>
    public class HintTable
    {
        public List<Hint> tlist;
    }
}
