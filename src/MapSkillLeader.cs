/*
 * Shows the strategy gauge in the map skill window: the leader army's leader item, the base cap of
 * 100 plus the bonus that item grants, and current strategy against that cap. A paid top-up spends
 * diamonds and, through its callback, raises strategy to the full cap, then asks the skill window
 * to refresh its items.
 */
using UnityEngine;
using UnityEngine.UI;
public class MapSkillLeader : MonoBehaviour
{
    public Text Strategy;
    public Image StrategySlider;

    public Image Bg;
    public ItemUI item;
    public Text LeaderName;
    public Text BaseStrategy;
    public Text JunshiStrategy;

    private ArmyType mArmyType;
    private float jumshi;
    /// <summary>
    /// Diamond cost of one top-up.
    /// </summary>
    private  int price = 20;

	
    public void SetData(ArmyType type)
    {
        mArmyType = type;
        // The army list is indexed by the enum's integer value.
        ArmyProp data = ArmyDataMgr.Instance().GetArmyList()[(int)type];
        if(data.IsHaveMainRole())
        {
            ItemInfo info = data.GetItemInfoByPart(ArmyProp.LeaderPart);
            item.gameObject.SetActive(true);
            item.SetData(info);

            LeaderName.text = DicDataManager.GetInstance().dic_Item[info.Id].Name;
            // Attribute 2103 of the leader's part-4 item adds to the cap of 100; without a leader
            // nothing does.
            jumshi = info.GetAttrValueByID(2103);
        }
        else
        {
            item.gameObject.SetActive(false);
            Bg.gameObject.SetActive(true);
            LeaderName.text = "无";
            jumshi = 0;
          
        }
        // Example: strategy 60 with a bonus of 20 shows 60/120 and fills the bar to 0.5; with no
        // leader the cap is 100.
        Strategy.text = ISingleton<GameDataMgr>.Instance().Strategy + "/" + (100f + jumshi);
        StrategySlider.fillAmount =  ISingleton<GameDataMgr>.Instance().Strategy / (100f + jumshi);
        BaseStrategy.text = LanguageMgr.Instance.GetText("Map_Skill_Base_Strategy",100);
        JunshiStrategy.text = LanguageMgr.Instance.GetText("Map_Skill_Junshi_Strategy",jumshi);
    }

    #region 增加军略值
    void CostGoldCallBack()
    {
        // Adds the gap between cap and current strategy so strategy ends at the cap; with a bonus
        // of 20.7 and strategy 60, the cast gives a cap of 120 and 60 is added.
        ISingleton<GameDataMgr>.Instance().AddStrategy((int)jumshi + 100 - ISingleton<GameDataMgr>.Instance().Strategy);
        // The refresh is sent only when the skill window is the one currently shown.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.MapSkillUI)
        {
            UIManager.Instance.SendMsg(WindowID.MapSkillUI, WindowMsgID.UpdateMapSkillItem);
        }
    }
    public void OnAddStrategyCallBack()
    {
        // Gold holds the diamonds the charge is made in.
        if (ISingleton<GameDataMgr>.Instance().Gold >= price)
        {
            // The top-up itself lives in CostGoldCallBack, handed to AddMoneyByType rather than
            // run here.
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, CostGoldCallBack);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.MapSkillUI);
        }
    }
    #endregion
}
