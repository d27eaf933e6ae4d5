/*
 * Fills each loop-scroll cell with an item. Unlocked entries show their data, while locked ones
 * get a default look, an unknown icon and the name "item". The unlocked list is fetched from
 * IllstratedDataMgr once, on the first cell filled.
 */
using System.Xml.XPath;
using System;
using System.Collections.Generic;
using CommonComponent;
using UnityEngine;


public class IllsratedTypeScroll : UILoopScroll
{
    private List<uint> mIllstrated;
    private ItemUI item;
    private dbc.Item itemData;

    protected override void SetItem(GameObject gobj, object data)
    {
        if (mIllstrated == null)
        {
            mIllstrated = ISingleton<IllstratedDataMgr>.Instance().GetList();
        }
        item = gobj.GetComponent<ItemUI>();
        itemData = (dbc.Item)data;
        // Cells are reused, so the click callback and the display are reset before each fill.
        item.OnClickCallBack = null;
        item.SetDefaultValue2();
        uint id = itemData.ID;
        if (mIllstrated.Contains(id))
        {
            ItemInfo info = ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(id);
            if (itemData.Type == (uint)ItemType.Role)
            {
                // Only roles the player holds get a click that opens role development tips; roles
                // not held show the item at id+20000.
                if (info != null)
                {
                    item.OnClickCallBack = OnClickCallBack;
                    item.SetData(info);
                }
                else
                {
                    item.SetData(id + 20000);
                }
            }
            else
            {
                item.SetData(id);
            }
            
            gobj.name = id.ToString();
        }
        else
        {
            item.SetDefaultValue();
            gobj.name = "item";
            item.SetIcon("icon_weizhi");
            
        }
       
       
    }

    void OnClickCallBack(object info)
    {
        TipsManager.GetInstance().LoadRoleDevTips((ItemInfo)info);
    }
}
