using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Postion design table as ProtoTool.Load reads it.</summary>
    public class PostionTable
    {
        public List<Postion> tlist;
    }
}
