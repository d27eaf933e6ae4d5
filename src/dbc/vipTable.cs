using System.Collections.Generic;

namespace dbc
{
    /// <summary>The vip design table as ProtoTool.Load reads it.</summary>
    public class vipTable
    {
        public List<vip> tlist;
    }
}
