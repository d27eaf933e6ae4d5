using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Activity6 design table as ProtoTool.Load reads it.</summary>
    public class Activity6Table
    {
        public List<Activity6> tlist;
    }
}
