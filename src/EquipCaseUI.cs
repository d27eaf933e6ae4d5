/*
 * Fills the smithy panel for the current copy in one of two modes. The smithy row id is the copy
 * id times 1000 plus 109. Making equipment lists the craftable item ids and shows the first one's
 * tips. Fusion lists bag equipment that matches the row's quality and shows the odds. The chosen
 * mode is kept so UpdateTips ignores clicks during fusion.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipCaseUI : MonoBehaviour
{
    //============组件
    public EquipListUI ListUI;
    public GameObject Tips;

    private int type;
    private uint id;
    private dbc.Smithy mSmithy;
    private string[] makeEquipIds;

    private List<object> list = new List<object>();

    /// <summary>
    /// index为0时是打造装备，否则是熔炼
    /// </summary>
    /// <param name="index"></param>
    public void SetData(int index)
    {
        type = index;
        id = Util.GetNewIdByStateCountyLevel() * 1000 + 109;
        mSmithy = DicDataManager.GetInstance().dic_Smithy[id];
        if (list != null)
        {
            list.Clear();//先清空数据，因为两种玩法公用了list
        }
        //区分是打造还是熔炼两个方法，先拿到表中的值
        if (type == 0)//打造装备
        {
            //拿到打造材料列表
            makeEquipIds = mSmithy.MakeEquip.Split(AppConst.GameFenHao);
            //添加所有的物品到list里
            foreach (string s in makeEquipIds)
            {
                // Entries here are boxed uint ids, while fusion mode fills the list with ItemInfo
                // objects.
                list.Add(uint.Parse(s));
            }
            //吧数据丢进去工刷新页码
            ListUI.SetListData(list);
            EquipMakeTips tips = Tips.GetComponent<EquipMakeTips>();
            tips.ShowItemTips(uint.Parse(makeEquipIds[0]));

        }
        else
        {
            //拿到可以熔炼的物品，并将他付给list
            list = GetItemListCanFusion((uint)mSmithy.Quality);
            ListUI.SetListData(list);
            EquipFusionTips fusionTips = Tips.GetComponent<EquipFusionTips>();
            fusionTips.SetData(mSmithy);
        }
    }

    private List<object> GetItemListCanFusion(uint quality)
    {

        List<object> list = new List<object>();
        List<ItemInfo> itemList = ISingleton<ItemDataMgr>.Instance().GetItemList();
        foreach (ItemInfo info in itemList)
        {
            // Only equipment of exactly the row's quality that sits in the common package
            // qualifies.
            if (info.GetType() == (uint)ItemType.Equip &&
                quality == info.m_qaulity &&
                info.package_type == PackageType.PackageType_Common)
            {
                list.Add(info);
            }
        }
        return list;
    }

    //切换tips
    public void UpdateTips(uint id)
    {
        if (type == 0)//装备才能点击出tips
        {
            EquipMakeTips tips = Tips.GetComponent<EquipMakeTips>();
            tips.ShowItemTips(id);
        }
    }
}
