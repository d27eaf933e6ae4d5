/*
 * Shows one map skill from dic_MapSkill with its strategy cost; using it spends the cost, closes
 * the skill window and runs the effect chosen by the skill ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapSkillItem : MonoBehaviour
{
    public Text SkillName;
    public Text Dec;
    public Text Cost;
    public Image Icon;

    private uint ID;
    private int costNum;
    public MapSkillUI SkillUI;

    public Button UseSkillButton;
    public void SetData(uint id)
    {
        ID = id;
        dbc.MapSkill data = DicDataManager.GetInstance().dic_MapSkill[id];
        SkillName.text = data.Name;
        Dec.text = data.Des;
        costNum = data.Num;
        Cost.text = "" + data.Num;
        Icon.sprite = ResourceManager.LoadSprite(data.Icon);

        // Enabled only when current strategy covers the cost: a skill costing 30 is usable at 30
        // strategy and disabled at 29.
        UseSkillButton.interactable = ISingleton<GameDataMgr>.Instance().Strategy >= data.Num ? true : false;
    }

    public void OnUseMapSkill()
    {
        // The cost is spent before the window closes and the effect runs, so SetData must have set
        // costNum first.
        ISingleton<GameDataMgr>.Instance().AddStrategy(-costNum);
        SkillUI.Close();
        // IDs follow MapSkillUI's numbering, where slot i holds skill i + 1; effects 1, 2 and 5
        // are messages to the main city window, while 3 and 4 act on the army data directly.
        switch (ID)
        {
            case 1:    //选择地图
                UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UseSelectMap, null);
                break;
            case 2:    //移动大于一步不触发怪物
                UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UseMoveNoTriggerEnemy, 50);
                break;
            case 3:    //部队血量恢复
                ArmyDataMgr.Instance().UseReviveHp();
                break;
            case 4:   //部队魔法恢复
                ArmyDataMgr.Instance().UseReviveMp();
                break;
            case 5:   //回到城池
                UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UseBackToChengChi);
                break;
        }
    }
}
