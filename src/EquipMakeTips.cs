/*
 * Opens the equipment-making window for the item these tips show. It sends a start request marked
 * as not from a map, with map id 0.
 */
using UnityEngine;

public class EquipMakeTips : ItemEquipTips 
{

    public void OnClickMakeEquip()
    {
        //显示装备打造界面
        Util.LogBrarano("显示打造界面");
        UIManager.Instance.ShowWindow(WindowID.EquipMakeUI, true);
        // EquipMakeType is a struct, so every field must be assigned before it is passed.
        EquipMakeType mMakeType;
        mMakeType.IsFromMap = false;
        mMakeType.MapID = 0;
        mMakeType.ItemID = ItemID;
        UIManager.Instance.SendMsg(WindowID.EquipMakeUI, WindowMsgID.StartMakeEquip, mMakeType);
    }


}
