using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Shenbing design table as ProtoTool.Load reads it.</summary>
    public class ShenbingTable
    {
        public List<Shenbing> tlist;
    }
}
