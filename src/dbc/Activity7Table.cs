using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Activity7 design table as ProtoTool.Load reads it.</summary>
    public class Activity7Table
    {
        public List<Activity7> tlist;
    }
}
