using System;
using System.Collections.Generic;

public class PropShopUI : UIWndBase
{
    public virtual void Init()
    {
        throw new NotImplementedException("area H");
    }

    public List<SellItem> sellList;

    public ShopListUI ShopList;
}
