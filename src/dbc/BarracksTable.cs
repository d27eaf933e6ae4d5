using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Barracks design table as ProtoTool.Load reads it.</summary>
    public class BarracksTable
    {
        public List<Barracks> tlist;
    }
}
