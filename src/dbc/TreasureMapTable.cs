using System.Collections.Generic;

namespace dbc
{
    /// <summary>The TreasureMap design table as ProtoTool.Load reads it.</summary>
    public class TreasureMapTable
    {
        public List<TreasureMap> tlist;
    }
}
