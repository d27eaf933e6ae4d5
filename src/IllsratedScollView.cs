using System;
using System.Collections.Generic;
using UnityEngine;
using dbc;

public class IllsratedScollView:MonoBehaviour
{
    public GameObject Itemobj;
    public GameObject ItemPanel;
    public IllsratedTypeScroll ITypeScroll;
    private List<Item> BagItemList;

    //刷新插槽
    public void SetData(List<Item> list)
    {
        // The list is sorted in place, so the caller's list is reordered as well.
        BagItemList = list;
        BagItemList = BagSort(BagItemList);
        ITypeScroll.InitData(BagItemList);
        ITypeScroll.Refresh();
    }

    List<Item> BagSort(List<Item> list)
    {
        list.Sort((Item list1, Item list2) =>
        {
            return SortGameItemList(list1, list2);
        });
        return list;
    }

    /// <summary>
    /// Orders by higher quality first, then by ascending ID when qualities match, so equal-quality
    /// items keep a fixed order.
    /// </summary>
    int SortGameItemList(Item list1, Item list2)
    {
        int value = 0;
        value = list2.Quality.CompareTo(list1.Quality);
        if (value == 0)
        {
            value = list1.ID.CompareTo(list2.ID);
        }
        return value;
    }
}
