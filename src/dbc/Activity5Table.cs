using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Activity5 design table as ProtoTool.Load reads it.</summary>
    public class Activity5Table
    {
        public List<Activity5> tlist;
    }
}
