using System.Collections.Generic;

namespace dbc
{
    /// <summary>The YzDayItem design table as ProtoTool.Load reads it.</summary>
    public class YzDayItemTable
    {
        public List<YzDayItem> tlist;
    }
}
