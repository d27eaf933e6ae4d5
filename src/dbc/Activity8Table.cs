using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Activity8 design table as ProtoTool.Load reads it.</summary>
    public class Activity8Table
    {
        public List<Activity8> tlist;
    }
}
