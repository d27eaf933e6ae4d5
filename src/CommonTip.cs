using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The short pop-up tips: a text, a hint-table text by id, a change of fight power, and the
/// not-enough-money refusals.
/// </summary>
public class CommonTip : ISingleton<CommonTip>
{
    /// <summary>
    /// Shows the content in a tip object (Resources/UI/Tips/CommonTip) that goes away after time
    /// seconds.
    /// </summary>
    public void ShowTip(string content, TipType type = TipType.PopTip, float time = 1.5f)
    {
        Debug.Log("[Tip] " + content);
        GameObject tip = ResourceManager.GetInstance().LoadUI("UI/Tips/CommonTip");
        tip.name = "CommonTip";
        tip.GetComponent<Text>().text = content;
        Object.Destroy(tip, time);
    }

    /// <summary>
    /// The Hint row's text with {0}, {1}… filled from args.
    /// </summary>
    public void ShowTipsById(int id, params object[] args)
    {
        ShowTip(string.Format(DicDataManager.GetInstance().dic_LanguageID[id].Text, args));
    }

    /// <summary>
    /// Shows the change only when the fight power changed.
    /// </summary>
    public void ShowFight(int previous, int later)
    {
        if (later != previous)
        {
            ShowTip("战力 " + (later > previous ? "+" : "") + (later - previous));
        }
    }

    /// <summary>Hint row 60 ("银币不足").</summary>
    public void ShowCoinNotEnough()
    {
        ShowTipsById(60);
    }

    /// <summary>Hint row 61 ("钻石不足").</summary>
    public void ShowGoldNotEnough(WindowID fromWindow)
    {
        ShowTipsById(61);
    }
}
