/*
 * Popup listing lottery results: SetData fills one ItemUI slot per drop and hides the slots past
 * the end of the list, and a click anywhere on the popup hides and destroys it. Drops beyond the
 * number of slots are not shown.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GetItemTips : MonoBehaviour
{
    public ItemUI[] ItemList;

    public void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnCloseSelfCallBack;
    }

    public void SetData(List<DropItem> list)
    {
        for (int index = 0; index < ItemList.Length; index++)
        {
            ItemList[index].gameObject.SetActive(index < list.Count);

            if (index < list.Count)
            {
                ItemList[index].SetData(list[index].id);

                ItemList[index].SetCount(list[index].num);
            }
        }
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        gameObject.SetActive(false);

        Destroy(gameObject);
    }
}
