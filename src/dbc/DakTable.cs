using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Dak design table as ProtoTool.Load reads it.</summary>
    public class DakTable
    {
        public List<Dak> tlist;
    }
}
