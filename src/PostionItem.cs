/*
 * One slot in the detail panel's formation grid. SetData stores the army, position and leader
 * info, picks a hero or equipment background, and reads the star count for equipment slots. It
 * then loads the item at that package position and calls SetAttrByPos to fill up to two orange
 * attribute lines. Some hero slots are locked by SetUnLoackIamge until a rank level is reached,
 * which also removes the click. Otherwise, clicking opens the equipment or role selection window
 * with a SelectEquip naming this army and slot.
 */
using UnityEngine;
using UnityEngine.UI;
using dbc;


public class PostionItem : MonoBehaviour {

    public ItemUI item;
    public Image postionBg;
    public Text postionName;
    public Text attr1;
    public Text attr2;
    public GameObject Suo;
    public GameObject StarPanel;
    public Text StarNun;     

    /// <summary>
    /// ShowSelectWnd reads mPos and mType back when the slot is clicked.
    /// </summary>
    private EquipPosition mPos;
    private ArmyType mType;
    private ItemInfo curInfo;
    private ItemInfo mMainRoleInfo;
    /// <summary>
    /// Reset on every SetData and left at 0 for the five hero positions. SetAttrByPos passes it to
    /// the star-bonus lookups for equipment slots.
    /// </summary>
    private int star;  

    public void SetData( ArmyType type, EquipPosition pos, ItemInfo mainRoleInfo )
    {
        // The lock and the click handler are reset first because SetAttrByPos may lock the slot
        // again during this call.
        Suo.SetActive(false);
        UIEventListener.Get(this.gameObject).onClick = OnClickPostionItem;
        mMainRoleInfo = mainRoleInfo;
        mPos = pos;
        mType = type;

        postionName.text = GetPostionNameByPos(pos);
        star = 0;
        StarPanel.SetActive(false);
        // These five positions hold heroes and get the hero background. The rest are equipment
        // slots that can carry a star level.
        if ( pos == EquipPosition.Postion_Zhujiang_All || pos == EquipPosition.Position_Qianfeng_ATK || 
             pos == EquipPosition.Postion_Hujun_HP || pos == EquipPosition.Postion_Hufa_MP ||
             pos == EquipPosition.Postion_Moushi_Skill)
        {
            postionBg.sprite = ResourceManager.LoadSprite("icon_jiawujiang");
        }
        else
        {
            postionBg.sprite = ResourceManager.LoadSprite("icon_jiazhuangbei");
            star = ArmyDataMgr.Instance().GetArmyPosStarByArmyPostion((int)type, (int)pos);
            if (star > 0)
            {
                StarPanel.SetActive(true);
                StarNun.text = star.ToString();
            }
        }
        
        curInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion( PackageType.PackageType_Equip,(int)type, (int)pos);
        if (curInfo != null)
        {
            item.SetData(curInfo);
        }
        // An empty slot hides the item icon without calling item.SetData.
        item.gameObject.SetActive(curInfo != null);
        SetAttrByPos(pos);
    }


    /// <summary>
    /// When the rank check for level fails, this hides the star panel, shows the lock, writes the
    /// unlock text into attr1 and clears the click handler, so ShowSelectWnd cannot open.
    /// </summary>
    private void SetUnLoackIamge( int level)
    {
        if ( ISingleton<JunXianMgr>.Instance().IsUnLockByLevel(level))
        {
            Suo.SetActive(false);
        }
        else
        {
            StarPanel.SetActive(false);
            Suo.SetActive(true);
            attr1.gameObject.SetActive(true);
            attr1.text = LanguageMgr.Instance.GetText("Level_UnLock_JunXian", level);
            UIEventListener.Get(this.gameObject).onClick = null;
            attr1.text = Util.SetTextColor(attr1.text, Quality.Quality_White);
        }
    }

    public void OnClickPostionItem(GameObject obj)
    {
        ShowSelectWnd();
    }

    /// <summary>
    /// The four equipment positions open SelectEquipUI, and all other positions open SelectRoleUI.
    /// </summary>
    private void ShowSelectWnd()
    {
        WindowID id = WindowID.SelectEquipUI;
        if (mPos == EquipPosition.Position_Wuqi_ATK || mPos == EquipPosition.Postion_fangju_HP || mPos == EquipPosition.Postion_Fabao_Random || mPos == EquipPosition.Postion_Zuoji_SP)
        {
            id = WindowID.SelectEquipUI;
        }
        else
        {
            id = WindowID.SelectRoleUI;
        }
        UIManager.Instance.ShowWindow(id, true);
        SelectEquip data = new SelectEquip();
        data.pType = PackageType.PackageType_Equip;
        data.pos_x =  (int)mType;
        data.pos_y = (int)mPos;
        UIManager.Instance.SendMsg(id, WindowMsgID.ArmyShowSelectUI, data);
    }

    /// <summary>
    /// Returns an empty string for any position not listed.
    /// </summary>
    private string GetPostionNameByPos( EquipPosition pos )
    {
        string str = string.Empty;
        switch (pos)
        {
            case EquipPosition.Position_Wuqi_ATK:
                str = "武器";
                break;
            case EquipPosition.Position_Qianfeng_ATK:
                str = "前锋";
                break;
            case EquipPosition.Postion_fangju_HP:
                str = "防具";
                break;
            case EquipPosition.Postion_Hujun_HP:
                str = "护军";
                break;
            case EquipPosition.Postion_Zhujiang_All:
                str = "主将";
                break;
            case EquipPosition.Postion_Hufa_MP:
                str = "护法";
                break;
            case EquipPosition.Postion_Fabao_Random:
                str = "法宝";
                break;
            case EquipPosition.Postion_Moushi_Skill:
                str = "谋士";
                break;
            case EquipPosition.Postion_Zuoji_SP:
                str = "坐骑";
                break;
            default:
                break;
        }

        return str;
    }

    /// <summary>
    /// 设置属性
    /// </summary>
    /// <param name="pos"></param>
    private void SetAttrByPos(EquipPosition pos)
    {
        // Both lines start hidden, and each case turns on only the lines it fills.
        attr1.gameObject.SetActive(false);
        attr2.gameObject.SetActive(false);
        
        switch (pos)
        {
            case EquipPosition.Position_Wuqi_ATK:
            case EquipPosition.Postion_fangju_HP:
            case EquipPosition.Postion_Fabao_Random:
            case EquipPosition.Postion_Zuoji_SP:
                if (curInfo != null)
                {
                    // The star count turns into bonuses. The first equipment attribute gets
                    // addBase. The second, shown only when a leader exists, is a ZiZhi string at
                    // the leader's level with addZiZhi.
                    float addBase = ArmyDataMgr.Instance().GetUpStarAddBaseAtrr(star);
                    float addZiZhi = ArmyDataMgr.Instance().GetUpStarAddZiZhiAtrr(star);

                    // EquipAttrList needs at least one entry here, and two when a leader exists.
                    attr1.text = curInfo.GetShowAttrStr(curInfo.EquipAttrList[0].id, addBase);
                    attr1.gameObject.SetActive(true);
                    if (mMainRoleInfo != null)
                    {
                        attr2.text = curInfo.GetShowZiZhiStr(curInfo.EquipAttrList[1].id, mMainRoleInfo.level, addZiZhi);
                        attr2.gameObject.SetActive(true);
                    }
                }
                break;
            // Hero slots show the hero's own ZiZhi attribute at its own level. The lock check runs
            // even for an empty slot, with a separate rank level per position: 9 here, 7 for
            // Hujun, 6 for Hufa and 8 for Moushi.
            case EquipPosition.Position_Qianfeng_ATK:
                if (curInfo != null)
                {
                    attr1.text = curInfo.GetShowZiZhiStr(2102, curInfo.level,0);
                    attr1.gameObject.SetActive(true);
                }
                SetUnLoackIamge(9);
                break;
            case EquipPosition.Postion_Hujun_HP:
                if (curInfo != null)
                {
                    attr1.text = curInfo.GetShowZiZhiStr(2101, curInfo.level,0);
                    attr1.gameObject.SetActive(true);
                }
                SetUnLoackIamge(7);
                break;
            case EquipPosition.Postion_Zhujiang_All:
                if (curInfo != null)
                {
                    attr1.text = "四项基础属性";
                    attr1.gameObject.SetActive(true);
                    dbc.Hero heroData = DicDataManager.GetInstance().dic_Hero[curInfo.Id];
                    dbc.Skill skillData = DicDataManager.GetInstance().dic_Skill[heroData.Skill];
                    attr2.text = skillData.Name;
                    attr2.gameObject.SetActive(true);
                }
                break;
            case EquipPosition.Postion_Hufa_MP:
                if (curInfo != null)
                {
                    // The shown bonus is the ZiZhi value minus 50; for example, a value of 80
                    // shows "+30" after the name of attribute 1103.
                    attr1.text = Util.GetAttrNameByID(1103) + "  +" + ( curInfo.GetAttrValueByZizhiID(2103, curInfo.level) - 50);
                    attr1.gameObject.SetActive(true);
                }
                SetUnLoackIamge(6);
                break;
            case EquipPosition.Postion_Moushi_Skill:
                if (curInfo != null)
                {
                    dbc.Hero heroData = DicDataManager.GetInstance().dic_Hero[curInfo.Id];
                    dbc.Skill skillData = DicDataManager.GetInstance().dic_Skill[heroData.Skill];
                    attr1.text = skillData.Name;
                    attr1.gameObject.SetActive(true);
                }
                SetUnLoackIamge(8);
                break;
            default:
                break;
        }

        // The colouring runs for every position, including lines left hidden with text from an
        // earlier call.
        attr1.text = Util.SetTextColor(attr1.text, Quality.Quality_Orange);
        attr2.text = Util.SetTextColor(attr2.text, Quality.Quality_Orange);
    }

}
