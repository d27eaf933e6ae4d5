using System.Collections.Generic;

namespace dbc
{
    /// <summary>The ItemSynthesis design table as ProtoTool.Load reads it.</summary>
    public class ItemSynthesisTable
    {
        public List<ItemSynthesis> tlist;
    }
}
