using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Mall design table as ProtoTool.Load reads it.</summary>
    public class MallTable
    {
        public List<Mall> tlist;
    }
}
