using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Chengjiu design table as ProtoTool.Load reads it.</summary>
    public class ChengjiuTable
    {
        public List<Chengjiu> tlist;
    }
}
