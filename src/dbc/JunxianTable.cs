using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Junxian design table as ProtoTool.Load reads it.</summary>
    public class JunxianTable
    {
        public List<Junxian> tlist;
    }
}
