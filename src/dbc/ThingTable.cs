using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Thing design table as ProtoTool.Load reads it.</summary>
    public class ThingTable
    {
        public List<Thing> tlist;
    }
}
