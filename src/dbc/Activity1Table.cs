using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Activity1 design table as ProtoTool.Load reads it.</summary>
    public class Activity1Table
    {
        public List<Activity1> tlist;
    }
}
