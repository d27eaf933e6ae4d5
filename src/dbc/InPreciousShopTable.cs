using System.Collections.Generic;

namespace dbc
{
    /// <summary>The InPreciousShop design table as ProtoTool.Load reads it.</summary>
    public class InPreciousShopTable
    {
        public List<InPreciousShop> tlist;
    }
}
