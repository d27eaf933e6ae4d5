using System.Collections.Generic;

namespace dbc
{
    /// <summary>The Item design table as ProtoTool.Load reads it.</summary>
    public class ItemTable
    {
        public List<Item> tlist;
    }
}
