using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Yinju design table as ProtoTool.Load reads it.</summary>
    public class YinjuTable
    {
        public List<Yinju> tlist;
    }
}
