/*
 * Lets the player pick exactly five equipment items to fuse into one random item. SetListData
 * fills the pool with IsInitFinish held false, and rolls the result quality from the current
 * smithy row at that point, so the quality is fixed before any selection. Item toggles report
 * through AddSelectNum, which locks the unselected entries at five. Fusing removes the checked
 * items, grants one random equipment id of the rolled quality and tells the equipment window.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EquipFusionListUI : EquipListUI
{

    //当前装备池中物品的数量
    private int SelectNum = 0;

    public bool IsInitFinish = false;

    //============组件
    public Text FusionNum;
    public Text TotalNum;
    public Button FusionButton;

    private uint id;
    private dbc.Smithy mSmithy;

    private Quality quality;

    private List<uint> fusionNewList;

    public override void SetListData(List<object> list)
    {
        // Reset before the base fill so that toggles cleared by base.SetListData do not count as
        // selections.
        IsInitFinish = false;
        SelectNum = 0;
        
        base.SetListData(list);

        IsInitFinish = true;

        TotalNum.text = "当前可熔炼的总数 " + list.Count;


        id = Util.GetNewIdByStateCountyLevel() * 1000 + 109;
        mSmithy = DicDataManager.GetInstance().dic_Smithy[id];
        // Num is the quality-and-percent list that EquipFusionTips displays. The roll happens once
        // for each fill.
        quality = (Quality)Util.GetRandomValue(mSmithy.Num);
        SelectUpdateUI();
    }


    public void SelectUpdateUI()
    {
        string s = Util.SetTextColor(SelectNum.ToString(),Quality.Quality_Red);
        if (SelectNum == 5)
        {
            s = Util.SetTextColor(SelectNum.ToString(), Quality.Quality_Green);
        }
        FusionNum.text = "点击选择需要熔炼的装备 "+ s + "/5";
        FusionButton.interactable = SelectNum == 5;
    }

    protected override void SetItem(ItemUI item, object id, bool flag)
    {
        mInfo = null;
        // Accepts either an ItemInfo from the bag or a bare uint id. An id missing from the item
        // table shows a default slot.
        if (id.GetType() == typeof(ItemInfo))
        {
            mInfo = (ItemInfo)id;
            mID = mInfo.Id;
        }
        else
        {
            mID = (uint)id;
        }

        if (!DicDataManager.GetInstance().dic_Item.ContainsKey(mID))
        {
            if (item != null)
            {
                item.SetDefaultValue();
                item.name = "item";
            }
        }
        else
        {
            if (item != null)
            {
                if (mInfo != null)
                {
                    item.SetData(mInfo);
                    item.name = mInfo.GetSortName();
                }
                else
                {
                    item.SetData(mID);
                    item.name = id.ToString();
                }


                item.GetComponent<Toggle>().isOn = false;
                item.GetComponent<Toggle>().interactable = true;
                item.ShowHighligth(false);
            }
        }

    }



    /// <summary>
    /// 添加数量时判断UI
    /// </summary>
    /// <param name="num"></param>
    public void AddSelectNum(int num)
    {
        SelectNum += num;
        Util.LogBrarano("AddSelectNum  " + SelectNum);//测试打印日志

        // Example: choosing a fifth item disables every unchecked slot. Deselecting one then gives
        // 4 with num -1, which enables them again. Reaching 4 by selecting leaves the pool as it
        // is.
        if (SelectNum == 5)
        {
            SetItemUIPool(false);
        }
        else if (SelectNum == 4 && num == -1)
        {
            SetItemUIPool(true);
        }
        SelectUpdateUI();

    }

    public void SetItemUIPool(bool able)
    {

        foreach (ItemUI item in BagItemPool)
        {
            // Checked slots stay interactable so the player can still deselect them.
            if (item.gameObject.activeSelf&&!item.GetComponent<Toggle>().isOn)
            {
                item.GetComponent<Toggle>().interactable = able;
            }
        }
    }


    //点击熔炼
    public void OnClickFusionCallBack()
    {
        Util.LogBrarano("点击熔炼");

        foreach (ItemUI item in BagItemPool)
        {
            if (item.gameObject.activeSelf && item.GetComponent<Toggle>().isOn)
            {
                //删除背包里选择中的熔炼的装备
                ISingleton<ItemDataMgr>.Instance().RemoveItem(item.GetInfo());
            }
        }

        //删除背包中的物品后，做熔炼的处理
        fusionNewList = GetItemListByQuality(ItemType.Equip, quality);
        // Needs at least one table item of the rolled quality, because Random.Range with ints
        // picks an index below Count.
        ISingleton<ItemDataMgr>.Instance().GMGetItem(fusionNewList[Random.Range(0, fusionNewList.Count)], 1, true);

        //刷新熔炼UI
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.EquipUI)
        {
            UIManager.Instance.SendMsg(WindowID.EquipUI, WindowMsgID.FinishFusion, 0);
        }
    }

    //按类型和品质拿到表中所有物品的ID
    public List<uint> GetItemListByQuality(ItemType type, Quality qua)
    {
        List<uint> list = new List<uint>();
        Dictionary<uint, dbc.Item> dic_Item = DicDataManager.GetInstance().dic_Item;
        foreach (KeyValuePair<uint, dbc.Item> pair in dic_Item)
        {
            if ((int)type == pair.Value.Type && (int)qua == pair.Value.Quality)
            {
                list.Add(pair.Key);
            }
        }
        return list;
    }

}
