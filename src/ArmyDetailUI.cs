/*
 * Fills the formation detail panel for one army slot from its ArmyProp entry. The leader part
 * drives the main attribute panel, the profession icon and the main skill. The part at the
 * Postion_Moushi_Skill index drives the second skill. Every PostionItem and the bonus view are
 * then refreshed for the same army. The chosen ArmyType is remembered so UpdateArmyData can
 * rebuild the whole panel later, and OnCloseDetailUI only hides the object without clearing that
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using dbc;


public class ArmyDetailUI : MonoBehaviour
{
    public Text TitleName;
    public Image Profe;
    public Text ProfeName;
    public Text Zhanli;
    public Text Hit;
    public GameObject MainAttrPanel;

    public Text Name;
    public Text HpMax;
    public Text MpMax;
    public Text Atk;
    public Text Sp;
    public Text Fight;
    public SkillItem ZhuSkill;
    public SkillItem MoushiSkill;
    public PostionItem[] PostionItemList; 
    public BonusUI Bouns;

    /// <summary>
    /// Last army shown. UpdateArmyData replays SetArmyData with it, so it holds the enum's zero
    /// value until SetArmyData has run once.
    /// </summary>
    private ArmyType mArmyType;
    /// <summary>
    /// Leader ItemInfo from the last SetArmyData call. It is passed to each PostionItem as the
    /// main-role info and is null when no leader is assigned.
    /// </summary>
    ItemInfo mInfo;

    /// <summary>
    /// 设置详细军队信息
    /// </summary>
    /// <param name="type"></param>
    public void SetArmyData( ArmyType type )
    {
        // The army list is indexed by the enum's integer value, so ArmyType values must match list
        // positions.
        ArmyProp data = ArmyDataMgr.Instance().GetArmyList()[(int)type];

        mInfo = data.GetItemInfoByPart(ArmyProp.LeaderPart);
        // The attribute panel shows only when a leader is present; without one, the stat texts
        // keep whatever the previous army wrote.
        MainAttrPanel.SetActive(mInfo != null);
        if (mInfo != null)
        {
            ProfeType ptype =  (ProfeType)(int)data.GetSubType();
            Profe.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType(ptype));
            ProfeName.text = Util.GetProfeNameByType(ptype);

            int hp = (int)data.GetBaseHp();
            int atk = (int)data.GetBaseAtk();
            int mp = (int)data.GetBaseMp();
            int sp = (int)data.GetBaseSp();

            int changHp = (int)data.GetAddHp();
            int changAtk = (int)data.GetAddAtk();
            int changMp = (int)data.GetAddMp();
            int changSp = (int)data.GetAddSp();

            // The base value is shown in orange, with the bonus appended in green only when it is
            // positive. For example, hp 1200 with changHp 150 gives "1200" followed by "  +150",
            // while a zero or negative bonus shows just "1200".
            if (changHp > 0)
            {
                HpMax.text = Util.SetTextColor(hp.ToString(), "FF9B3CFF") + Util.SetTextColor("  +" + changHp, "B4FF32FF");
            }
            else
            {
                HpMax.text = Util.SetTextColor(hp.ToString(), "FF9B3CFF");
            }

            if (changAtk > 0)
            {
                Atk.text = Util.SetTextColor(atk.ToString(), "FF9B3CFF") + Util.SetTextColor("  +" + changAtk, "B4FF32FF");
            }
            else
            {
                Atk.text = Util.SetTextColor(atk.ToString(), "FF9B3CFF");
            }

            if (changMp > 0)
            {
                MpMax.text = Util.SetTextColor(mp.ToString(), "FF9B3CFF") + Util.SetTextColor("  +" + changMp, "B4FF32FF");
            }
            else
            {
                MpMax.text = Util.SetTextColor(mp.ToString(), "FF9B3CFF");
            }

            if (changSp > 0)
            {
                Sp.text = Util.SetTextColor(sp.ToString(), "FF9B3CFF") + Util.SetTextColor("  +" + changSp, "B4FF32FF");
            }
            else
            {
                Sp.text = Util.SetTextColor(sp.ToString(), "FF9B3CFF");
            }
         
            Fight.text  = data.GetArmyFight().ToString();

            // The main skill is found in two steps: the hero table row keyed by the leader's item
            // Id, then that hero's Skill id in the skill table.
            dbc.Hero heroData = DicDataManager.GetInstance().dic_Hero[mInfo.Id];
            dbc.Skill skillData = DicDataManager.GetInstance().dic_Skill[heroData.Skill];
            ZhuSkill.SetData(skillData.ID, mInfo.skill_level,mInfo.skill_exp);
            ZhuSkill.gameObject.SetActive(true);
        }
        else
        {
            ZhuSkill.gameObject.SetActive(false);   
        }


        // The strategist part is read again from the army list rather than from data, at the
        // Postion_Moushi_Skill index.
        ItemInfo mStratInfo = ArmyDataMgr.Instance().GetArmyList()[(int)type].GetItemInfoByPart((int)EquipPosition.Postion_Moushi_Skill);
        if (mStratInfo != null)
        {
            dbc.Hero heroData = DicDataManager.GetInstance().dic_Hero[mStratInfo.Id];
            dbc.Skill skillData = DicDataManager.GetInstance().dic_Skill[heroData.Skill];
            MoushiSkill.SetData(skillData.ID, mStratInfo.skill_level, mStratInfo.skill_exp);
            MoushiSkill.gameObject.SetActive(true);
        }
        else
        {
            MoushiSkill.gameObject.SetActive(false);
        }
      
        Name.text = Util.GetArmyNameByType(type);
        // The title is built from Name.text, so Name must be set on the line before; "编制" is
        // appended to the army name.
        TitleName.text = Name.text + "编制";
        Zhanli.text = LanguageMgr.Instance.GetText("Army_Battle_show", Name.text, data.GetArmyFight().ToString());
        // The Postion table is keyed one above the ArmyType value; for example, type 0 reads entry
        // 1.
        Hit.text = LanguageMgr.Instance.GetText("Army_Hit_show", Name.text,DicDataManager.GetInstance().dic_Postion[ (uint)type + 1].HitRateShow);
        this.gameObject.SetActive(true);
        mArmyType = type;

        // Each slot's index is cast to EquipPosition, so PostionItemList order must follow the
        // enum's values. Every slot receives the same leader info.
        for (int i = 0; i < PostionItemList.Length;i  ++)
        {
            PostionItemList[i].SetData(mArmyType, (EquipPosition)i, mInfo);
        }

        Bouns.SetData(type);
    }

    /// <summary>
    /// Rebuilds the panel for mArmyType, so it relies on an earlier SetArmyData call. It also
    /// reactivates the panel.
    /// </summary>
    public void UpdateArmyData()
    {
        SetArmyData(mArmyType);
    }


    //关闭编制
    public void OnCloseDetailUI()
    {
        this.gameObject.SetActive(false);
    }

}
