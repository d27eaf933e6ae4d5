using System.Collections.Generic;

namespace dbc
{
    /// <summary>The PropShop design table as ProtoTool.Load reads it.</summary>
    public class PropShopTable
    {
        public List<PropShop> tlist;
    }
}
