/*
 * Army overview window. Init fills each ArmyItem using its array index as the ArmyType, then fills
 * the leader row and the total fight text. OnMsg routes ArmyEnterDetail to the detail panel. On
 * UpdateItemUI it rebuilds the list and replays the detail panel for its last army, hiding the
 * panel when the update concerns the leader. The other click handlers show tips built from
 * info-table text or from the rank and achievement managers. SelectEquip is the payload that items
 * send to the selection windows.
 */
using UnityEngine;
using UnityEngine.UI;
using dbc;

public class ArmyUI : UIWndBase {

    public ArmyItem[] ArmyList;
    public LeaderItem leader;
    public ArmyDetailUI DetailUI;  
    public Text TotalFight;

	public override void InitUIData()
	{
		base.InitUIData();

		Init();
	}
	//初始化数据
	public void Init()
    {

        for (int i = 0; i < ArmyList.Length; i++)
        {
            // The array index doubles as the ArmyType, so ArmyList order must follow the enum's
            // values.
            ArmyList[i].SetData((ArmyType)i);
        }

        leader.SetData(ArmyType.Army_Leader);
        TotalFight.text ="全军战力 "+ArmyDataMgr.Instance().GetArmyTotalFight().ToString();
    }
 
    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch( msgId )
        {
            case WindowMsgID.ArmyEnterDetail:
                // The param is unboxed as an int; ArmyItem's boxed ArmyType unboxes the same, int
                // being its underlying type.
                DetailUI.SetArmyData((ArmyType)(int)param);
                break;
			case WindowMsgID.UpdateItemUI:
				{
					// This param is used only to decide whether the update came from the leader.
					ArmyType type = (ArmyType)(int)param;
					Init();
					// UpdateArmyData rebuilds the detail panel and activates it; the next line
					// hides it again when the leader triggered the update.
					DetailUI.UpdateArmyData();
					DetailUI.gameObject.SetActive(type != ArmyType.Army_Leader);
				}
                break;
        }
    }



    public void OnClickPostionAddition()
    {
        TipsManager.GetInstance().LoadShowInfoTips("位置加成", DicDataManager.GetInstance().dic_Information[105].TEXT);
    }
    public void OnClickStarAddition()
    {
        TipsManager.GetInstance().LoadShowInfoTips("升星加成", DicDataManager.GetInstance().dic_Information[106].TEXT);
    }
    /// <summary>
    /// content and junxian are fields, but only OnClickJunXianAddition reads or writes them.
    /// </summary>
    string content = string.Empty;
    dbc.Junxian junxian;
    public void OnClickJunXianAddition()
    {
        junxian = ISingleton<JunXianMgr>.Instance().GetUseJunXianData();
        if (junxian == null)
        {
            content = "无";
        }
        else
        {
            // The tip reads "全军", then the attribute name, "+" and AttrMin, coloured green. With
            // no rank in use the tip shows "无".
            content = "全军" + Util.GetAttrNameByID(junxian.AttrID) + "+" + junxian.AttrMin;
            content = Util.SetTextColor(content, Quality.Quality_Green);
        }
        TipsManager.GetInstance().LoadShowInfoTips("军衔加成", content);
    }

    public void OnClicAchievementAddition()
    {
        string str = string.Empty;
        // Five fixed iterations cover ArmyType values 0 to 4. Each adds two lines, for attribute
        // ids 1101 and 1103.
        for (int i = 0; i < 5; i++)
        {
            str = str + Util.GetArmyNameByType((ArmyType)i) + "兵力 +" + ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos((ArmyType)i, 1101) + "\n";
            str = str + Util.GetArmyNameByType((ArmyType)i) + "法力 +" + ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos((ArmyType)i, 1103) + "\n";
        }
        TipsManager.GetInstance().LoadShowInfoTips("成就加成总和", Util.SetTextColor(str, Quality.Quality_Green));
    }

    public void OnClickProfeAddition()
    {
        TipsManager.GetInstance().LoadShowInfoTips("兵种相克", DicDataManager.GetInstance().dic_Information[107].TEXT);
    }
}

/// <summary>
/// Payload for ArmyShowSelectUI messages: pos_x carries an ArmyType value, and pos_y carries a part
/// or EquipPosition index.
/// </summary>
public class SelectEquip
{
    public PackageType pType;   //位置类型
    public int pos_x;           //x位置
    public int pos_y;           //y位置
}
