using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopListUI : MonoBehaviour
{
    public List<SellItem> BagItemList;

    public SellItem GetSellItemByID(uint id)
    {
        throw new NotImplementedException("area H");
    }

    public virtual void SetItem(ItemUI item, SellItem info, bool flag)
    {
        throw new NotImplementedException("area H");
    }

    public void SetListData(List<SellItem> list)
    {
        throw new NotImplementedException("area H");
    }
}
