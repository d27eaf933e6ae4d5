using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The army detail's bonus lines: the rank in use (for every army) and this army's achievement
/// bonus, worded as ArmyUI's rank and achievement tips word them.
/// </summary>
public class BonusUI : MonoBehaviour
{
    public Text JunXianAdd;
    public Text AchievementAdd;

    public void SetData(ArmyType type)
    {
        dbc.Junxian junxian = ISingleton<JunXianMgr>.Instance().GetUseJunXianData();
        JunXianAdd.text = "军衔加成 " + (junxian == null ? "无" : Util.GetAttrNameByID(junxian.AttrID) + "+" + junxian.AttrMin);
        AchievementMgr ach = ISingleton<AchievementMgr>.Instance();
        AchievementAdd.text = "成就加成 兵力+" + ach.GetAchArmyAttrByPos(type, 1101) + " 法力+" + ach.GetAchArmyAttrByPos(type, 1103);
    }
}
