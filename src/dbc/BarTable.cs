using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Bar design table as ProtoTool.Load reads it.</summary>
    public class BarTable
    {
        public List<Bar> tlist;
    }
}
