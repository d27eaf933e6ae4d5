/*
 * Popup shown when a tier is reached: it shows the achievement name and its reward line, and
 * clicking anywhere on it closes it.
 */
using UnityEngine;
using dbc;
using UnityEngine.UI;

public class AchievementTips : MonoBehaviour
{
    public Text Name;
    public Text addAttr;
    private Chengjiu mAchievement;

    public void Start()
    {
        // The click is registered on the whole popup object, not a close button.
        UIEventListener.Get(gameObject).onClick = OnCloseSelfCallBack;
    }

    public void SetData(uint id)
    {
        mAchievement = DicDataManager.GetInstance().dic_Achievement[id];
        Name.text = mAchievement.Name;
        // Uses the same position and attribute reward text as AchievementItem, with Weizhi treated
        // as 1-based.
        addAttr.text = "成就奖励 " + GetArmyNameByType((ArmyType)(mAchievement.Weizhi - 1)) + Util.GetAttrNameByID((uint)mAchievement.Value) + "+" + mAchievement.ShowNum;
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        gameObject.SetActive(false);
        // Hidden first, then destroyed, so it disappears at once even though Destroy takes effect
        // at the end of the frame.
        Destroy(gameObject);
    }

    // 成就界面表格 获取武将位置名称
    private string GetArmyNameByType(ArmyType type)
    {
        string typeName = string.Empty;
        switch (type)
        {
            case ArmyType.Army_Former:
                typeName = "前军";
                break;
            case ArmyType.Army_Left:
                typeName = "左军";
                break;
            case ArmyType.Army_Middle:
                typeName = "中军";
                break;
            case ArmyType.Army_Right:
                typeName = "右军";
                break;
            case ArmyType.Army_After:
                typeName = "后军";
                break;
            default:
                typeName = "全军";
                break;
        }

        return typeName;
    }
}
