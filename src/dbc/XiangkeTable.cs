using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Xiangke design table as ProtoTool.Load reads it.</summary>
    public class XiangkeTable
    {
        public List<Xiangke> tlist;
    }
}
