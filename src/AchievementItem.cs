/*
 * Fills one row of the achievement list from the achievement table entry for a given id and styles
 * it by the player's progress. The reward line joins a position label, an attribute name and the
 * shown amount. Progress is read from the AchievementMgr singleton, so that manager must be loaded
 * before a row is bound. A met tier turns the row green and hides the details. An unmet tier shows
 * either a percentage next to a money widget (type 2) or a count next to the required number.
 */
using System;
using UnityEngine;
using dbc;
using UnityEngine.UI;

public class AchievementItem : MonoBehaviour
{
    public Text Name;
    public Text Dec;
    public ShowMoneyUI MoneyUI;
    public Text NeedNumText;
    public Text Achslider;
    public Text Reward;
    /// <summary>
    /// Table entry for the id last passed to SetData.
    /// </summary>
    private Chengjiu mAchievement;


    /// <summary>
    /// Looks the id up directly in the achievement dictionary, so an id missing from the table
    /// throws. Called by AchievementScroll for each visible row.
    /// </summary>
    public virtual void SetData(uint id)
    {
        mAchievement = DicDataManager.GetInstance().dic_Achievement[id];
        Name.text = mAchievement.Name;
        // Weizhi is treated as 1-based: Weizhi 1 is passed as position 0. Any value outside the
        // five named cases gets the default label from GetArmyNameByType.
        Reward.text = "成就奖励 " + GetArmyNameByType((ArmyType)(mAchievement.Weizhi - 1)) + Util.GetAttrNameByID((uint)mAchievement.Value) + "+" + mAchievement.ShowNum;
        Dec.text = mAchievement.Des;
        NeedNumText.text = mAchievement.Num.ToString();
        // Progress is shared by every tier of the same Type, so the row counts as done once the
        // cumulative count reaches this tier's Num.
        if (ISingleton<AchievementMgr>.Instance().GetAchSliderByType(mAchievement.Type) >= mAchievement.Num)
        {
            Name.text = Util.SetTextColor(Name.text, Quality.Quality_Green);
            Dec.gameObject.SetActive(false);
            Achslider.text = Util.SetTextColor("已获得", Quality.Quality_Green);
            NeedNumText.gameObject.SetActive(false);
            MoneyUI.gameObject.SetActive(false);
        }
        else
        {
            Name.text = Util.SetTextColor(Name.text, Quality.Quality_Purple);
            Dec.gameObject.SetActive(true);
            if (mAchievement.Type == 2)//银币
            {
                MoneyUI.SetData(ShowType.Left, mAchievement.Num, MoneyType.MoneyType_Coin);
                MoneyUI.gameObject.SetActive(true);
                NeedNumText.gameObject.SetActive(false);
                // The ratio is computed in float and truncated by the int cast. For example,
                // progress 2500 with Num 10000 gives 25%, and 9999 gives 99%.
                Achslider.text = "成就进度 " + Util.SetTextColor(((int)(ISingleton<AchievementMgr>.Instance().GetAchSliderByType(mAchievement.Type) * 1f / mAchievement.Num * 100)) + "%", Quality.Quality_Green);
                // The money widget is placed right of the description, padded by 10 px per digit
                // of Num/10000 plus 10. For example, Num 50000 gives "5", so the offset is
                // preferredWidth + 20.
                MoneyUI.transform.localPosition = Dec.transform.localPosition + new Vector3(Dec.preferredWidth + (mAchievement.Num / 10000).ToString().Length * 10 + 10,0, 0);
            }
            else
            {
                MoneyUI.gameObject.SetActive(false);
                NeedNumText.gameObject.SetActive(true);
                Achslider.text = "成就进度 " + Util.SetTextColor(ISingleton<AchievementMgr>.Instance().GetAchSliderByType(mAchievement.Type) + "/" + mAchievement.Num, Quality.Quality_Green);
                // The required count sits a fixed 10 px right of the description's rendered width.
                NeedNumText.transform.localPosition = Dec.transform.localPosition + new Vector3(Dec.preferredWidth + 10,0, 0);
            }
        }
    }

    // 成就界面表格 获取武将位置名称
    private string GetArmyNameByType(ArmyType type)
    {
        // Any value outside the five cases falls through to the default label.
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
