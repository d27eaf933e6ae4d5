using System.Collections.Generic;

namespace dbc
{
    /// <summary>The ZhouID design table as ProtoTool.Load reads it.</summary>
    public class ZhouIDTable
    {
        public List<ZhouID> tlist;
    }
}
