using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Inlay design table as ProtoTool.Load reads it.</summary>
    public class InlayTable
    {
        public List<Inlay> tlist;
    }
}
