/*
 * Fills a bag grid with the items of one type, package and subtype, sorted by quality and padded
 * with blank slots, and keeps one slot selected. Init or SetBag store the filter and a callback.
 * UpdateData then fetches the list from ItemDataMgr, sorts it, pads it, binds it to a reused pool
 * of BagItemUI slots and finally runs the callback. Turning a slot's Toggle on is how the owning
 * window learns of the selection, since BagItemUI sends a message when it turns on.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using dbc;

public class BagBase : MonoBehaviour
{
    #region variables

    [HideInInspector]
    public List<ItemInfo> BagItemList = new List<ItemInfo>();

    public Text TotalNum;

    private ItemType mType = ItemType.Prop;

    /// <summary>
    /// Only Init sets this; SetBag keeps whatever subtype the last Init stored.
    /// </summary>
    private uint mSubType;

    private PackageType mPackageType;

    public BagToggleUI[] BagToggleList;

    public GameObject Itemobj;

    public GameObject ItemPanel;

    [HideInInspector]
    private List<BagItemUI> BagItemPool = new List<BagItemUI>();

    /// <summary>
    /// Upper bound on grid slots, read in Awake, so Awake must run before UpdateData.
    /// </summary>
    private int bagSize;

    private Action mUpDateCallBack;

    #endregion

    #region modal

    /// <summary>
    /// Full setup: unlike SetBag it also sets the subtype and, after the data is loaded, resets the
    /// tabs so the first one is on.
    /// </summary>
    public void Init(ItemType type, PackageType pack, Action callback = null, uint sub = 0)
    {
        mType = type;
        mSubType = sub;
        mPackageType = pack;
        mUpDateCallBack = callback;
        UpdateData();
        InitTag();
    }

    public void SetBag(ItemType type, PackageType pack, Action callback = null)
    {
        mType = type;
        mPackageType = pack;
        mUpDateCallBack = callback;
        UpdateData();
    }

    /// <summary>
    /// Turns on only the first tab toggle and turns every other one off.
    /// </summary>
    public void InitTag()
    {
        for (int i = 0; i < BagToggleList.Length; i++)
        {
            BagToggleList[i].GetComponent<Toggle>().isOn = i == 0;
        }
    }

    public void Awake()
    {
        bagSize = GlobalValueMgr.GetIntValue("Common_Bag_Size");
    }

    void OnDestroy()
    {
        BagItemList.Clear();
        BagItemPool.Clear();
    }

    /// <summary>
    /// select is the item to keep highlighted after the reload; null selects the first slot. The
    /// callback runs last, after the grid is bound.
    /// </summary>
    public void UpdateData(ItemInfo select = null)
    {
        BagItemList.Clear();

        BagItemList = ISingleton<ItemDataMgr>.Instance().GetItemListByType(mType, mPackageType, mSubType);

        BagItemList = BagSort(BagItemList);

        TotalNum.text = LanguageMgr.Instance.GetText("COMMON_TOTAL_NUM", new object[] { BagItemList.Count });

        // Padding is added after sorting, so blank slots always sit at the end of the list.
        InstantiateItmeBg(BagItemList.Count);

        UpdateItemGridList(select);

        if (mUpDateCallBack != null)
        {
            mUpDateCallBack();
        }
    }

    /// <summary>
    /// Counts entries with a positive Id; callers use this rather than BagItemList.Count because
    /// the list also holds padding slots.
    /// </summary>
    public int GetItemNum()
    {
        int count = 0;

        foreach (ItemInfo info in BagItemList)
        {
            if (info.Id > 0)
            {
                count++;
            }
        }

        return count;
    }

    #endregion
    #region privateFuction

    /// <summary>
    /// Appends blank ItemInfo entries so the grid shows an extra row of five past Util.Ceiling(num,
    /// 5), never going beyond bagSize. At or above bagSize a tip is shown and num is clamped, but
    /// only for this calculation; the list itself is not shortened.
    /// </summary>
    private void InstantiateItmeBg(int num)
    {
        if (num >= bagSize)
        {
            ISingleton<CommonTip>.Instance().ShowTipsById(59);
            num = bagSize;
        }

        int len = Util.Ceiling(num, 5) + 5;

        len = len < bagSize ? len : bagSize;

        for (int i = 0; i < len - num; i++)
        {
            BagItemList.Add(new ItemInfo());
        }
    }

    private List<ItemInfo> BagSort(List<ItemInfo> list)
    {
        list.Sort((info1, info2) => { return SortGameItemList(info1, info2); });

        return list;
    }

    /// <summary>
    /// Higher quality first, then lower Id first: qualities 5 and 3 put the 5 first, and two items
    /// of equal quality with Ids 7 and 4 put Id 4 first.
    /// </summary>
    private int SortGameItemList(ItemInfo info1, ItemInfo info2)
    {
        int result = 0;
        {
            result = info2.m_qaulity.CompareTo(info1.m_qaulity);
        }

        if (result == 0)
        {
            result = info1.Id.CompareTo(info2.Id);
        }

        return result;
    }

    /// <summary>
    /// Compares entries with ==; when the item is not in the list the result is 0, so the first
    /// slot becomes selected.
    /// </summary>
    private int GetIndexByInfo(ItemInfo info)
    {
        for (int index = 0; index < BagItemList.Count; index++)
        {
            if (info == BagItemList[index])
            {
                return index;
            }
        }

        return 0;
    }

    /// <summary>
    /// Grows the pool by cloning Itemobj under ItemPanel until there is one slot per list entry;
    /// the pool never shrinks, so surplus slots are hidden instead.
    /// </summary>
    private void UpdateItemGridList(ItemInfo select)
    {
        int size = BagItemList.Count - BagItemPool.Count;

        if (size > 0)
        {
            for (int i = 0; i < size; i++)
            {
                GameObject tempGo = Util.AddCloneToTarget(Itemobj, ItemPanel);

                BagItemUI temp = tempGo.GetComponent<BagItemUI>();

                BagItemPool.Add(temp);
            }
        }

        for (int i = 0; i < BagItemPool.Count; i++)
        {
            if (i < BagItemList.Count)
            {
                BagItemPool[i].gameObject.SetActive(true);

                if (select == null)
                {
                    SetItem(BagItemPool[i], BagItemList[i], i == 0);
                }
                else
                {
                    SetItem(BagItemPool[i], BagItemList[i], i == GetIndexByInfo(select));
                }
            }
            else
            {
                BagItemPool[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Entries whose Id is missing from dic_Item, such as padding, get the default look and the
    /// name item.
    /// </summary>
    private void SetItem(BagItemUI item, ItemInfo info, bool isOn)
    {
        if (DicDataManager.GetInstance().dic_Item.ContainsKey(info.Id) == false)
        {
            if (item != null)
            {
                item.SetDefaultValue();
                item.name = "item";
            }
        }
        else if (item != null)
        {
            item.SetData(info);
            item.name = info.GetSortName();

            // Setting false first makes the Toggle register a change even when the slot was
            // already on, so its value-changed handling runs again for the selected slot.
            item.GetComponent<Toggle>().isOn = false;
            item.GetComponent<Toggle>().isOn = isOn;
        }
    }

    #endregion
}
