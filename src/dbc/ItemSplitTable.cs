using System.Collections.Generic;

namespace dbc
{
    /// <summary>The ItemSplit design table as ProtoTool.Load reads it.</summary>
    public class ItemSplitTable
    {
        public List<ItemSplit> tlist;
    }
}
