/*
 * Shows one crafting material as owned/needed, green when there is enough and red otherwise. When
 * newItem is set it shows only the name, coloured by quality. Equipment materials are counted as
 * separate bag items, and the lowest-quality piece is remembered. Stackable materials use the
 * stack's num. IsCanMake and CanMakeValue report whether the row is met, the second as 1 or 0.
 */
using UnityEngine;
using System.Collections.Generic;


//通过ID获得物品————》item
//通过ID获得材料的职位
//当前有多少材料额度d/需要多少材料
public class EquipMakeItem : MonoBehaviour
{
    //============组件
    public ItemUI Eitem;
    public UnityEngine.UI.Text Name;
    public UnityEngine.UI.Text Num;

    //拥有的材料的数量
    private int haveNum;
    //需要的材料的数量
    private int needNum;
    //id拿到表信息
    private dbc.Item item;

    private ItemInfo info;//属性

    private bool isEquip;

    public void SetData(uint id, int num, bool newItem = false)
    {
        isEquip = false;//isEquip装备属性
        Eitem.SetData(id);//根据ID设置物品UI

        needNum = num;
        //通过ID拿到Item的表数据
        item = DicDataManager.GetInstance().dic_Item[id];
        //该item为装备时
        if (newItem)
        {
            Name.text = item.Name;
            Name.text = Util.SetTextColor(Name.text, (Quality)item.Quality);
        }
        else//打造时取得光物品数量和需求数量对比却别
        {
            if (item.Type == (uint)ItemType.Equip)
            {
                isEquip = true;
                // Each equipment piece is its own bag entry, so the count is the list length. For
                // example, two matching pieces against a need of 3 show 2/3 in red.
                haveNum = ISingleton<ItemDataMgr>.Instance().GetItemListByID(id).Count;
                info = GetWorstEqiup(id);
            }
            else
            {
                // A missing stack counts as zero owned.
                info = ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(id);
                if (info != null)
                {
                    haveNum = (int)info.num;
                }
                else
                {
                    haveNum = 0;
                }
            }

            Num.text = haveNum + "/" + num;
            if (IsCanMake())
            {
                Num.text = Util.SetTextColor(Num.text, Quality.Quality_Green);
            }
            else
            {
                Num.text = Util.SetTextColor(Num.text, Quality.Quality_Red);
            }
        }


    }

    public List<ItemInfo> GetEquipInfo()
    {
        if (isEquip)
        {
            // The list is sorted by quality in ascending order, so the lowest-quality pieces come
            // first.
            return GetWorstEqiupList(info.Id);
        }
        return null;
    }
    public bool IsCanMake()
    {
        return haveNum >= needNum;
    }

    public int CanMakeValue()
    {
        if (IsCanMake())
        {
            return 1;
        }
        return 0;
    }


    //装备序号从低到高在高到底队未鞥id相同的装备排序，的来一方式先拿到当前背包里那个ID的装备列表
    private ItemInfo GetWorstEqiup(uint id)
    {
        List<ItemInfo> list = ISingleton<ItemDataMgr>.Instance().GetItemListByID(id);
        if (list.Count > 0)
        {
            list = BagSort(list);
            // After sorting, index 0 is the lowest-quality piece.
            return list[0];
        }
        return null;
    }
    
    //装备序号从低到高在高到底队未鞥id相同的装备排序，的来一方式先拿到当前背包里那个ID的装备列表
    private List<ItemInfo> GetWorstEqiupList(uint id)
    {
        List<ItemInfo> list = ISingleton<ItemDataMgr>.Instance().GetItemListByID(id);
        if (list.Count > 0)
        {
            list = BagSort(list);
        }
        return list;
    }

    private List<ItemInfo> BagSort(List<ItemInfo> list)
    {
        // Sorts the given list in place and returns it. List.Sort gives no fixed order among equal
        // qualities.
        list.Sort((ItemInfo item1, ItemInfo item2) =>
        {
            return SortGameItemList(item1, item2);//调用此方法，升序排序
        });
        return list;
    }

    private int SortGameItemList(ItemInfo item1,ItemInfo item2)
    {
        return item1.m_qaulity.CompareTo(item2.m_qaulity);
    }
}
