using System.Collections.Generic;

namespace dbc
{
    /// <summary>The MapTrigger design table as ProtoTool.Load reads it.</summary>
    public class MapTriggerTable
    {
        public List<MapTrigger> tlist;
    }
}
