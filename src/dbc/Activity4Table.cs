using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Activity4 design table as ProtoTool.Load reads it.</summary>
    public class Activity4Table
    {
        public List<Activity4> tlist;
    }
}
