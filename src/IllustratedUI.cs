/*
 * Illustration window with two rows of toggles: item type, and a sub show type whose values follow
 * the enums above. Opening selects roles and the first show type. An item-type message resets the
 * sub toggles and loads show type 1, while a show-type message reloads with the current item type.
 * Each load fetches the filtered catalogue, passes it to the scroll view, and updates the
 * unlocked/total count and the soul currency.
 */
using System.Collections.Generic;
using dbc;
using UnityEngine;
using UnityEngine.UI;

public enum RoleType
{
    Leader=1,
    Equal,
    Extra
}

public enum EnemyType
{
    Ordinary=1,
    Strenthen,
    Boss
}

public enum EquipType
{
    Equip_Row1=1,
    Equip_Row2,
    Equip_Row3,
    Equip_Row4
}

 public class IllustratedUI : UIWndBase
{
     public IllustratedItemTypeToggle[] ItemtypeTags;
     public IllustratedShowTypeToggle[] ShowtypeTags;
     List<Item> ItemList;
     public IllsratedScollView ScollView;
     public Text TotalCount;
     public Text SoulNum;

     ItemType m_ItemType;

     public override void InitUIData()
     {
         base.InitUIData();
         // Init runs before m_ItemType is set and takes Role directly, so the two must agree.
         Init(ItemType.Role, (uint)RoleType.Leader);
         m_ItemType = ItemType.Role;
         ShowDefaultSubType(m_ItemType);
         ShowDefaultItemType();
     }

     private void ShowDefaultItemType()
     {
         for (int i = 0; i < ItemtypeTags.Length; i++)
         {
             ItemtypeTags[i].GetComponent<Toggle>().isOn = i == 0;
             ItemtypeTags[i].SetData(i);
         }
     }

     private void ShowDefaultSubType(ItemType type)
     {
         for (int i = 0; i < ShowtypeTags.Length; i++)
         {
             ShowtypeTags[i].GetComponent<Toggle>().isOn = i == 0;
             ShowtypeTags[i].SetData(type);
         }
     }
     public override void OnMsg(WindowMsgID msgId, object param)
     {
         base.OnMsg(msgId, param);
         switch (msgId)
         {
             case WindowMsgID.IllstatedChangeItemTypeToggle:
                 m_ItemType = (ItemType) param;
                 ShowDefaultSubType(m_ItemType);
                 // RoleType.Leader is 1 and serves as the first show type for any item type,
                 // matching Ordinary and Equip_Row1.
                 Init(m_ItemType, (uint) RoleType.Leader);
                 break;
             case WindowMsgID.IllstatedChangeShowTypeToggle:
                 Init(m_ItemType, (uint)param);
                 break;
             default:
                 break;
 }
     }

     public void Init(ItemType type, uint showType)
     {
         ItemList =ISingleton<IllstratedDataMgr>.Instance().GetItemListByShowType(type,showType);
          ScollView.SetData(ItemList);
          // The unlocked count comes from IllstratedDataMgr and the total is the filtered list
          // size, so 3 unlocked out of 12 shows 总计 3/12.
          TotalCount.text = "总计 " + ISingleton<IllstratedDataMgr>.Instance().GetUnLoackCountByShowType(type, showType) + "/" + ItemList.Count;
         SoulNum.text = ISingleton<GameDataMgr>.Instance().GetMoneyByType(MoneyType.MoneyType_Soul).ToString();
        }
}
