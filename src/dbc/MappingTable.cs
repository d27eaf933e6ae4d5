using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Mapping design table as ProtoTool.Load reads it.</summary>
    public class MappingTable
    {
        public List<Mapping> tlist;
    }
}
