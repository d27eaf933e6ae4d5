using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Activity3 design table as ProtoTool.Load reads it.</summary>
    public class Activity3Table
    {
        public List<Activity3> tlist;
    }
}
