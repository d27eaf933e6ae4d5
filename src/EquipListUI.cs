/*
 * Shows a list of item ids or ItemInfo objects as a pool of ItemUI cells under ItemPanel.
 * SetListData stores the list and refreshes the grid. The pool only grows, and cells beyond the
 * list length are hidden. Each visible cell is filled by SetItem, which subclasses may override.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipListUI : MonoBehaviour
{
    [HideInInspector]
    public List<object> BagItemList;//背包中物品的数据
    protected ItemInfo mInfo;
    protected uint mID;


    [HideInInspector]
    protected List<ItemUI> BagItemPool = new List<ItemUI>();
    //============组件
    public GameObject Itemobj;
    public GameObject ItemPanel;

    protected void OnDestroy()
    {
        BagItemPool.Clear();
    }

    public virtual void SetListData(List<object> list)
    {
        // The caller's list is kept by reference, so padding added by InstantiateItmeBg also
        // appears in it.
        BagItemList = list;
        UpdateItemGridList();
    }


    /// <summary>
    /// Pads with 0u placeholders up to Ceiling(num,5)+5 cells.
    /// </summary>
    protected void InstantiateItmeBg(int num)
    {
        int cellCount = Util.Ceiling(num, 5) + 5;
        // Appends cellCount - num entries of 0u to BagItemList.
        for (int i = 0; i < cellCount - num; i++)
        {
            BagItemList.Add(0u);
        }
    }


    protected void UpdateItemGridList()
    {

        //表示当前有多少个预设item没有
        int itemNum = BagItemList.Count - BagItemPool.Count;//列表长多少，实际预设体数量多少
        // itemNum is negative when the pool is already larger than the list; no cells are created
        // then, and the extras are hidden below.
        if (itemNum > 0)
        {
            for (int i = 0; i < itemNum; i++)
            {
                GameObject obj = Util.AddCloneToTarget(Itemobj, ItemPanel);//实例化预设体，放到一个panel底下
                ItemUI iCell = obj.GetComponent<ItemUI>();
                BagItemPool.Add(iCell);//列表里的预设体的数量

            }
        }
        //设置数据
        for (int i = 0; i < BagItemPool.Count; i++)
        {
            if (i < BagItemList.Count)
            {
                // Only the cell at index 0 gets flag true, so the first entry starts highlighted.
                BagItemPool[i].gameObject.SetActive(true);
                //第三个参数是第一个物品默认处于高亮状态
                SetItem(BagItemPool[i], BagItemList[i],i==0);
            }
            else
            {
                BagItemPool[i].gameObject.SetActive(false);
            }
        }

    }



    protected virtual void SetItem(ItemUI item,object id,bool flag)
    {
        // Cleared so a uint entry does not reuse the ItemInfo from the previous call.
        mInfo = null;
        // Any entry that is not exactly an ItemInfo is unboxed as uint, so list entries must be
        // ItemInfo objects or boxed uint values.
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
                if (mInfo!=null)
                {
                    item.SetData(mInfo);
                    item.name = mInfo.GetSortName();
                }
                else
                {
                    item.SetData(mID);
                    item.name = id.ToString();
                }
				//先设置为false在设置为TRUE在切换
				item.GetComponent<UnityEngine.UI.Toggle>().isOn = false;
                // A Toggle raises onValueChanged only when its value changes, so the reset to
                // false makes a true flag notify listeners even if the cell was already on.
                item.GetComponent<UnityEngine.UI.Toggle>().isOn = flag;

            }
        }
    }
}
