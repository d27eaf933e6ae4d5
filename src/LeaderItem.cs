/*
 * Renders the leader row. When a leader is assigned, SetData shows the leader item, its name, the
 * formation text and whether the formation is active; otherwise it shows placeholders. It always
 * fills the strategy value against a cap. Clicking opens SelectRoleUI and sends it a SelectEquip
 * pointing at the leader army and LeaderPart.
 */
using UnityEngine;
using UnityEngine.UI;
using dbc;

/// <summary>
/// 军队列表 项
/// </summary>
public class LeaderItem : MonoBehaviour
{

    public Text Strategy;
    public Image StrategySlider;
    public Image Bg;
    public ItemUI item;

    //军队名称
    public Text Name;
    public Text LeaderName;
    public Text zhenFaAction; //阵法是否起效果
    public Text ZhenFaName;
    public Text ZhenFaDec;
    public Text ChangeLeaderDec;
    public Text ZhenXingDec;
    //对应的军队类型
    private ArmyType mArmyType;


    //进入编制UI
    public void OnClickEnterArmy(GameObject obj)
    {
        // The window is shown first, then given the leader army as pos_x and LeaderPart as pos_y.
        UIManager.Instance.ShowWindow(WindowID.SelectRoleUI, true);
        SelectEquip data = new SelectEquip();
        data.pType = PackageType.PackageType_Equip;
        data.pos_x = (int)ArmyType.Army_Leader;
        data.pos_y = ArmyProp.LeaderPart;
        UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyShowSelectUI, data);
    }


    //设置军队类型
    public void SetData(ArmyType type)
    {
        mArmyType = type;
        ArmyProp data = ArmyDataMgr.Instance().GetArmyList()[(int)type];
        UIEventListener.Get(this.gameObject).onClick = OnClickEnterArmy;
        Name.text = Util.GetArmyNameByType(type);

        float strategyBonus =0 ;
        if (data.IsHaveMainRole())
        {
            ItemInfo info = data.GetItemInfoByPart(ArmyProp.LeaderPart);
            item.gameObject.SetActive(true);
            item.SetData(info);
            // Attribute 2103 of the leader raises the strategy cap; it stays 0 when there is no
            // leader.
            strategyBonus = info.GetAttrValueByID(2103);
            LeaderName.text = DicDataManager.GetInstance().dic_Item[info.Id].Name;
            // The formation id comes from the hero table row for the leader's item Id.
            dbc.Formation formation = DicDataManager.GetInstance().dic_Formation[DicDataManager.GetInstance().dic_Hero[info.Id].Zhenxing];
            ZhenFaName.text = formation.Name;
            // Formation values are split on AppConst.GameFenHao and indexed by formation quality
            // minus one, so quality 1 takes the first value. That value fills the description's
            // format placeholder.
            ZhenFaDec.text = string.Format(formation.Des, formation.Value.Split(AppConst.GameFenHao) [ArmyDataMgr.Instance().GetZhenXingQuality()-1]  );
            ZhenFaName.gameObject.SetActive(true);
            ZhenFaDec.gameObject.SetActive(true);
            bool isAction = ArmyDataMgr.Instance().IsActionZhenFa();
            zhenFaAction.text = isAction ? "已生效" : "没生效";
            ChangeLeaderDec.text = ("替换军师");
            ZhenXingDec.gameObject.SetActive(!isAction);
        }
        else
        {
            item.gameObject.SetActive(false);
            Bg.gameObject.SetActive(true);
            LeaderName.text = ("无");
            ZhenFaName.gameObject.SetActive(false);
            ZhenFaDec.gameObject.SetActive(false);
            zhenFaAction.text = ("无");
            ChangeLeaderDec.text = ("任命军师");
            ZhenXingDec.gameObject.SetActive(false);
        }
        // The cap is 100 plus the bonus. For example, Strategy 60 with a bonus of 20 shows
        // "60/120" and fills the bar to 0.5.
        Strategy.text = ISingleton<GameDataMgr>.Instance().Strategy + "/" + (strategyBonus + 100);
        StrategySlider.fillAmount = ISingleton<GameDataMgr>.Instance().Strategy / (strategyBonus + 100);
    }
}
