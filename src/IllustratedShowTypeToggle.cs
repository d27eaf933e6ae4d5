/*
 * Runs one subtype tab of the illustrated-catalog filter. SetData decides whether the tab is
 * visible for the chosen item type and gives it a localized label. OnValueChanged sends the tab's
 * ShowType to the IllustratedUI window when the toggle turns on. SetData should run before the tab
 * is used, so its visibility and label match the current item type.
 */
using UnityEngine;
using UnityEngine.UI;

 public class IllustratedShowTypeToggle : MonoBehaviour
{
     /// <summary>
     /// Compared as a raw number against the uint value of EquipType, RoleType or EnemyType,
     /// depending on the item type passed to SetData.
     /// </summary>
     public uint ShowType;
     public Text ToggleName;

     /// <summary>
     /// Shows subtypes 1-3 for roles and enemies and every subtype for equipment, matching the enum
     /// counts below.
     /// </summary>
     public void SetData(ItemType itype)
     {
         // For any item type other than these three, the active state is left as it was and the
         // label becomes empty.
         if (itype == ItemType.Role)
         {
             gameObject.SetActive(ShowType < 4);
         }
         else if (itype == ItemType.Enemy)
         {
             gameObject.SetActive(ShowType < 4);
         }
         else if (itype == ItemType.Equip)
         {
             gameObject.SetActive(true);
         }

         ToggleName.text =GetNameByType(itype,ShowType);
     }

     public void OnValueChanged()
    {
        // Only the switch to on sends a message, so turning a tab off reports nothing. A Toggle
        // component must be on this same object.
        if (GetComponent<Toggle>().isOn)
        {
            Util.LogYang("type  "+ShowType);
            // The window receives the plain uint ShowType as the message parameter, without the
            // item type.
            UIManager.Instance.SendMsg(WindowID.IllustratedUI, WindowMsgID.IllstatedChangeShowTypeToggle, ShowType);
        }
    }

     /// <summary>
     /// Returns an empty string for a subtype that does not match the given item type.
     /// </summary>
     private string GetNameByType(ItemType itype,uint showtype)
     {
         string name = string.Empty;
         // For example, Role with a showtype equal to (uint)RoleType.Extra yields the text for the
         // TUJIAN_HeroType3 key.
         switch (itype)
         {
             case ItemType.Equip:
                 if (showtype==(uint)EquipType.Equip_Row1)
                 {
                     name= LanguageMgr.Instance.GetText("TUJIAN_EquipType1");
                 }
                 else if (showtype == (uint)EquipType.Equip_Row2)
                 {
                     name= LanguageMgr.Instance.GetText("TUJIAN_EquipType2");
                 }
                 else if (showtype == (uint) EquipType.Equip_Row3)
                 {
                     name= LanguageMgr.Instance.GetText("TUJIAN_EquipType3");
                 }
                 else if (showtype == (uint) EquipType.Equip_Row4)
                 {
                     name= LanguageMgr.Instance.GetText("TUJIAN_EquipType4");
                 }
                 break;
             case ItemType.Role:
                 if (showtype == (uint) RoleType.Leader)
                 {
                     name= LanguageMgr.Instance.GetText("TUJIAN_HeroType1");
                 }
                 else if (showtype == (uint) RoleType.Equal)
                 {
                     name= LanguageMgr.Instance.GetText("TUJIAN_HeroType2");
                 }
                 else if (showtype == (uint) RoleType.Extra)
                 {
                     name= LanguageMgr.Instance.GetText("TUJIAN_HeroType3");
                 }
                 break;
             case ItemType.Enemy:
                 if (showtype == (uint)EnemyType.Ordinary)
                 {
                     name= LanguageMgr.Instance.GetText("TUJIAN_EnemyType1");
                 }
                 else if (showtype == (uint) EnemyType.Strenthen)
                 {
                     name= LanguageMgr.Instance.GetText("TUJIAN_EnemyType2");
                 }
                 else if (showtype == (uint) EnemyType.Boss)
                 {
                     name= LanguageMgr.Instance.GetText("TUJIAN_EnemyType3");
                 }
                 break;
             default:
                 break;
         }
         return name;
     }
}
