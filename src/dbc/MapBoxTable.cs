using System.Collections.Generic;

namespace dbc
{
    /// <summary>The MapBox design table as ProtoTool.Load reads it.</summary>
    public class MapBoxTable
    {
        public List<MapBox> tlist;
    }
}
