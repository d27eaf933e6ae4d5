using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Activity design table as ProtoTool.Load reads it.</summary>
    public class ActivityTable
    {
        public List<Activity> tlist;
    }
}
