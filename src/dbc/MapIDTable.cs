using System.Collections.Generic;

namespace dbc
{
    /// <summary>The MapID design table as ProtoTool.Load reads it.</summary>
    public class MapIDTable
    {
        public List<MapID> tlist;
    }
}
