using System.Collections.Generic;

namespace dbc
{
    /// <summary>The ItemUse design table as ProtoTool.Load reads it.</summary>
    public class ItemUseTable
    {
        public List<ItemUse> tlist;
    }
}
