using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Demo_hero design table as ProtoTool.Load reads it.</summary>
    public class Demo_heroTable
    {
        public List<Demo_hero> tlist;
    }
}
