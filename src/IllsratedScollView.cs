/*
 * Takes an item list, sorts it in place by quality descending and then by ID ascending, and hands
 * it to the type scroll to rebuild its cells.
 */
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
        BagItemList = list;
        BagItemList = BagSort(BagItemList);
        ITypeScroll.InitData(BagItemList);
        ITypeScroll.Refresh();
    }

    List<Item> BagSort(List<Item> list)
    {
        list.Sort((Item item1, Item item2) =>
        {
            return SortGameItemList(item1, item2);
        });
        return list;
    }

    int SortGameItemList(Item item1, Item item2)
    {
        int value = 0;
        // Comparing item2 to item1 reverses the order, so higher quality comes first; equal
        // quality falls back to ascending ID.
        value = item2.Quality.CompareTo(item1.Quality);
        if (value == 0)
        {
            value = item1.ID.CompareTo(item2.ID);
        }
        return value;
    }
}
