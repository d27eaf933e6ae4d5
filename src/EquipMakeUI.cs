/*
 * Shows one equipment recipe, the target item plus its ingredient slots, and crafts it. OnMsg
 * stores the requested EquipMakeType and calls ShowMakeEquip. That method picks the target id,
 * parses the recipe into ingredients and fills the slots. OnClickMakeEquip then reuses the stored
 * ingredients and maketype: it grants the item, consumes the ingredients and redraws through
 * ShowMakeEquip.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using dbc;
using System.Collections.Generic;

public class EquipMakeUI: UIWndBase
{
    public  EquipMakeItem NewEquip;
    public  EquipMakeItem[] NeedEquipList;
    public Button MakeButton;
    public Text Title;
    public Text ButtonText;

    /// <summary>
    /// Sum of CanMakeValue over the ingredient slots; the make button is enabled only when the sum
    /// is exactly 5.
    /// </summary>
    private int makeValue;
    private EquipMakeType maketype;
    private uint newid;
    private string[] ingredients, ingredient;
    private List<ItemInfo> removeEquip;

    public override void InitUIData()
    {
        base.InitUIData();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.StartMakeEquip:
                maketype = (EquipMakeType)param;
                ShowMakeEquip(maketype);
                break;
        }
    }

    public void ShowMakeEquip(EquipMakeType type)
    {
        makeValue = 0;
        if (type.IsFromMap)
        {
            // Map-sourced crafts look up dic_Shenbing by the value of GetNewIdByStateCountyLevel
            // times 100 plus the map id, so a value of 12 with map 7 gives key 1207.
            newid = DicDataManager.GetInstance().dic_Shenbing[(uint)(Util.GetNewIdByStateCountyLevel() * 100 + type.MapID)].MakeEquip;
            if (type.MapID == 53)
            {
                Title.text = "神兵冢";
            }
            else 
            {
                Title.text = "法宝冢";
            }
            ButtonText.text = "召唤";
        }
        else
        {
            Title.text = "打造";
            ButtonText.text = Title.text;
            newid = type.ItemID;
        }

        NewEquip.SetData(newid, 0, true);
        // Recipe entries are separated by GameJingHao, and each entry holds an item id and a count
        // separated by GameFenHao. NeedEquipList needs one slot per entry.
        ingredients = DicDataManager.GetInstance().dic_MakeEquip[newid].MakeFrom.Split(new char[] { AppConst.GameJingHao });
        for (int i = 0; i < ingredients.Length; i++)
        {
            ingredient = ingredients[i].Split(new char[] { AppConst.GameFenHao });
            NeedEquipList[i].SetData(uint.Parse(ingredient[0]), int.Parse(ingredient[1]));
            makeValue += NeedEquipList[i].CanMakeValue();
        }
        MakeButton.interactable = (makeValue == 5);
    }
    #region 按钮响应

    #region 合成装备
    public void OnClickMakeEquip()
    {
        ISingleton<TaskMgr>.Instance().CommonTaskCheck(TaskCheckType.MakeEquip, newid, 1);
        ISingleton<ItemDataMgr>.Instance().GMGetItem(newid, 1);
        for (int i = 0; i < ingredients.Length; i++)
        {
            ingredient = ingredients[i].Split(new char[] { AppConst.GameFenHao });
            int num = int.Parse(ingredient[1]);
			// When the slot tracks at least num specific items, the first num of them are removed
			// one by one; otherwise the count is taken by item id through UseItem.
			removeEquip = NeedEquipList [i].GetEquipInfo ();
            if (removeEquip != null && num <= removeEquip.Count)
            {
                for (int j = 0; j < num; j++)
                {
                    ISingleton<ItemDataMgr>.Instance().RemoveItem(removeEquip[j]);
                }
            }
            else
            {
                ISingleton<ItemDataMgr>.Instance().UseItem(uint.Parse(ingredient[0]), int.Parse(ingredient[1]));
            }
        }
        // Redraws with the stored maketype so that makeValue and the button reflect the reduced
        // inventory.
        ShowMakeEquip(maketype);
        MusicManager.Instance.Play(507);
    }
    #endregion
    #endregion
}
