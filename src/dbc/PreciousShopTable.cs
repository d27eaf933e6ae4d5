using System.Collections.Generic;

namespace dbc
{
    /// <summary>The PreciousShop design table as ProtoTool.Load reads it.</summary>
    public class PreciousShopTable
    {
        public List<PreciousShop> tlist;
    }
}
