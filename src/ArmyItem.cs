/*
 * Renders one army row in the army list. SetData reads the ArmyProp entry for the type and, when a
 * main role is assigned, fills current/max HP and MP, Atk, Sp and the skill names. It also wires
 * the row click so OnClickEnterArmy sends ArmyEnterDetail with the stored type to the ArmyUI
 * window. A zero HP percentage removes the click and hides the entry button, and equipment icons
 * are toggled from the army's equipment id list.
 */
using UnityEngine;
using UnityEngine.UI;
using dbc;

/// <summary>
/// 军队列表 项
/// </summary>
public class ArmyItem : MonoBehaviour {

    public Text Hp;
    public Image HpSlider;
    public Text Mp;
    public Image MpSlider;
    public Text Atk;
    public Text Sp;
    public Text Skill1;
    public Text Skill2;
    public Image Bg;
    public ItemUI item;
    public Image[] postionImages;

    //军队名称
    public Text Name;

    //属性Panel
    public GameObject AttrPanel;
    public GameObject EnterArmyButton;

    //对应的军队类型
    private ArmyType mArmyType;


    //进入编制UI
    public void OnClickEnterArmy( GameObject obj)
    {
        // Only the stored type travels with the message; ArmyUI's handler then fills and opens the
        // detail panel.
        UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.ArmyEnterDetail,this.mArmyType);
    }


    //设置军队类型
    public void SetData(ArmyType type )
    {
        mArmyType = type;
        ArmyProp data = ArmyDataMgr.Instance().GetArmyList()[(int)type];
        // The handler is assigned rather than added, so repeated SetData calls do not stack
        // listeners. It is cleared again below for a dead unit.
        UIEventListener.Get(this.gameObject).onClick = OnClickEnterArmy;
        Name.text = Util.GetArmyNameByType(type);

        EnterArmyButton.SetActive(true);

        if (data.IsHaveMainRole())
        {
            int hp = (int)data.GetHP();
            int atk = (int)data.GetAtk();
            int mp = (int)data.GetMp();
            int sp = (int)data.GetSp();

            ItemInfo info = data.GetItemInfoByPart(ArmyProp.LeaderPart);
            item.gameObject.SetActive(true);
            item.SetData(info);
            item.SetProfe((ProfeType)(int)data.GetSubType());
            AttrPanel.SetActive(true);
            // The current value is the maximum scaled by the percentage and truncated; for
            // example, hp 1000 at HpPercent 0.456 shows "456/1000".
            Hp.text = (int)(hp * data.HpPercent )+ "/" + hp;
            Mp.text = (int)(mp * data.MpPercent) + "/" + mp;
            HpSlider.fillAmount = data.HpPercent;
            MpSlider.fillAmount = data.MpPercent;
            Atk.text = atk.ToString();
            Sp.text = sp.ToString();
            Skill1.text = DicDataManager.GetInstance().dic_Skill[data.GetSkill1()].Name;
            // A Skill2 id of zero or less means there is no second skill, and the row shows "无".
            if (data.GetSkill2() > 0)
            {
                Skill2.text = DicDataManager.GetInstance().dic_Skill[data.GetSkill2()].Name;
            }
            else
            {
                Skill2.text = "无";
            }

        }
        else
        {
            AttrPanel.SetActive(false);
            item.gameObject.SetActive(false);
            Bg.gameObject.SetActive(true);
        }

		//单位死了则不显示按钮
		if (data.HpPercent == 0) {
			// This check runs after both branches, so it overrides the active states set above
			// even when a main role exists.
			UIEventListener.Get(this.gameObject).onClick = null;
			item.gameObject.SetActive(false);
			Bg.gameObject.SetActive(false);
			EnterArmyButton.SetActive(false);
		}

        //查看所有装备
        uint[] ids = data.GetArmyAllEquipmentID();
        // The loop length follows ids, so postionImages needs at least as many entries as there
        // are equipment ids. A zero id hides that icon.
        for( int i = 0; i < ids.Length; i ++ )
        {
            postionImages[i].gameObject.SetActive(ids[i] != 0);
        }
    }
}
