/*
 * Fills a tip panel for one dic_JunXian entry and lets the player use it once it is unlocked.
 * SetData must run before OnClickUse because it stores the id that the use call sends to
 * JunXianMgr. Both buttons hide and destroy the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemJunXianTips : MonoBehaviour
{

    public Text Name;
    public Text State;
    public Text AttrAdd;
    public Text MaxYuBeiBing;
    /// <summary>
    /// 身体
    /// </summary>
    public Text UnLockBody;

    /// <summary>
    /// 配将
    /// </summary>
    public Text UnLockRole;

    public GameObject UnLockPanel;

    public Button UseJunXian;

    /// <summary>
    /// Set by SetData and read only by OnClickUse.
    /// </summary>
    private uint mID;

    public void SetData(uint id)
    {
        mID = id;
        dbc.Junxian data = DicDataManager.GetInstance().dic_JunXian[id];
        Name.text = data.Name;
        // An unlocked entry gets a usable button and no unlock panel; a locked one shows progress
        // toward each requirement.
        if (JunXianMgr.Instance().IsUnLock(id))
        {
            State.text = "可使用";
            State.text = Util.SetTextColor(State.text, "b4ff32");
            UseJunXian.interactable = true;
            UnLockPanel.SetActive(false);
        }
        else
        {
            State.text = "未解锁";
            State.text = Util.SetTextColor(State.text, "ff0000");
            UseJunXian.interactable = false;
            UnLockPanel.SetActive(true);

            // The same text key is used in green or red form, filled with current and required
            // values, so meeting the requirement only changes the color.
            if (JunXianMgr.Instance().TotalBody >= data.NeedBody)
            {
                UnLockBody.text = LanguageMgr.Instance.GetText("Tips_Color_Green_Percent", JunXianMgr.Instance().TotalBody, data.NeedBody);
            }
            else
            {
                UnLockBody.text = LanguageMgr.Instance.GetText("Tips_Color_Red_Percent", JunXianMgr.Instance().TotalBody, data.NeedBody);
            }

            // The hero requirement counts items of type Role in the bag.
            int heroNum = ItemDataMgr.Instance().GetItemNumByType(ItemType.Role);
            if (heroNum >= data.NeedHero)
            {
                UnLockRole.text = LanguageMgr.Instance.GetText("Tips_Color_Green_Percent", heroNum, data.NeedHero);
            }
            else
            {
                UnLockRole.text = LanguageMgr.Instance.GetText("Tips_Color_Red_Percent", heroNum, data.NeedHero);
            }
        }
        // Shown in both states, using the row's minimum attribute value.
        AttrAdd.text = LanguageMgr.Instance.GetText("Tips_Attr_Add", Util.GetAttrNameByID(data.AttrID), data.AttrMin);
        // The reserve percentage comes from the barracks row keyed by the entry's quality.
        dbc.Barracks BarracksData = DicDataManager.GetInstance().dic_Barracks[data.Quality];
        MaxYuBeiBing.text = BarracksData.BarracksHp + "%";
    }

    public void OnClickCancel()
    {
        // The panel is destroyed after each choice, so a new panel is needed to show the tip
        // again.
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }
    public void OnClickUse()
    {
        // The use call runs before the panel is destroyed.
        JunXianMgr.Instance().UseJunxianByID(mID);
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }
}
