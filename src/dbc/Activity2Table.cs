using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Activity2 design table as ProtoTool.Load reads it.</summary>
    public class Activity2Table
    {
        public List<Activity2> tlist;
    }
}
