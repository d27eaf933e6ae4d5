/*
 * Shows a hero item's advance and level-up panel. After the base class has filled itemInfo and
 * mHeroData, ShowSelfItemData reads the next rows of the Advanced and Upgrade tables. It works out
 * how many pieces and how much of item 1902 an advance needs, colors each cost, and enables each
 * button only when the owned amounts cover it. The stored cost fields are read later by the click
 * handlers, so ShowSelfItemData must run before them. Both actions spend their cost, raise the
 * item, redraw through ShowItemTips, notify the open window and show the before/after army fight.
 */
using System;
using System.Collections.Generic;
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class ItemRoleDevTips : ItemRoleTips
{
    public Image Card;

    public Text PieceNum;

    public Text NvWoShi;

    public GameObject MaxAndancedTips;

    public GameObject CommonAndanced;

    public Button AndancedButton;

    public Text CurLevel;

    public Text NeedSoul;

    public GameObject MaxLevelTips;

    public GameObject CommonLevel;

    public Button UpgradeButton;

    /// <summary>
    /// Advanced row for the next quality; set only when the item is below the table's count.
    /// </summary>
    protected Advanced ad;

    protected int cost;

    /// <summary>
    /// Piece shortfall to be paid with item 1902; zero when the owned pieces cover the full cost.
    /// </summary>
    protected int costNvwo;

    /// <summary>
    /// Pieces actually spent on advance: the full cost when enough are owned, otherwise every owned
    /// piece.
    /// </summary>
    protected int costPiece;

    /// <summary>
    /// Upgrade row for the next level; left unchanged when the level is already at the cap.
    /// </summary>
    private Upgrade grade;

    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();
        UIEventListener.Get(this.Card.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnShowIllstraTips);
        this.Card.sprite = ResourceManager.LoadSprite(base.mHeroData.Card);
        // Both buttons start disabled and are enabled below only when a cost is met, so a maxed
        // section leaves its button off.
        this.AndancedButton.interactable = false;
        this.UpgradeButton.interactable = false;
        Dictionary<uint, Advanced> dic_Advanced = DicDataManager.GetInstance().dic_Advanced;
        string newColor = "ff2f2f";
        // Quality at or above the number of Advanced rows counts as maxed; otherwise the next row
        // is looked up by key quality + 1.
        if (base.itemInfo.m_qaulity >= dic_Advanced.Count)
        {
            this.MaxAndancedTips.SetActive(true);
            this.CommonAndanced.SetActive(false);
        }
        else
        {
            this.MaxAndancedTips.SetActive(false);
            this.CommonAndanced.SetActive(true);
            this.ad = dic_Advanced[(uint)(base.itemInfo.m_qaulity + 1)];
            ItemInfo pieceInfo = ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(base.mHeroData.Piece);
            int num = 0;
            if (pieceInfo != null)
            {
                num = pieceInfo.num;
            }
            // Cost holds one value per rarity, split on AppConst.GameFenHao and indexed by Rare -
            // 2, so Rare 2 takes the first value and Rare 3 the second.
            this.cost = int.Parse(this.ad.Cost.Split(new char[]
            {
                AppConst.GameFenHao
            })[(int)(base.mHeroData.Rare - 2)]);
            // Example: cost 20 with 12 pieces owned gives costPiece 12, a "12/20" line in the
            // shortfall color, and costNvwo 8 below.
            if (num >= this.cost)
            {
                newColor = "4ed77e";
                this.costPiece = this.cost;
            }
            else
            {
                this.costPiece = num;
            }
            this.PieceNum.text = Util.SetTextColor(num.ToString(), newColor) + "/" + this.cost;
            newColor = "ff2f2f";
            // Owning more pieces than needed makes this negative, so it is clamped to zero and the
            // advance is enabled without item 1902.
            this.costNvwo = this.cost - num;
            if (this.costNvwo <= 0)
            {
                this.costNvwo = 0;
                newColor = "4ed77e";
                this.AndancedButton.interactable = true;
            }
            else
            {
                // A shortfall can be covered by item 1902; the button is enabled only if enough of
                // it is owned.
                ItemInfo stoneInfo = ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(1902u);
                if (stoneInfo != null && stoneInfo.num >= this.costNvwo)
                {
                    newColor = "4ed77e";
                    this.AndancedButton.interactable = true;
                }
            }
            this.NvWoShi.text = Util.SetTextColor(this.costNvwo.ToString(), newColor);
        }
        for (int i = 0; i < base.itemInfo.EquipAttrList.Count; i++)
        {
            this.AttrUIList[i].SetData(base.itemInfo, base.itemInfo.EquipAttrList[i], -1);
        }
        this.CurLevel.text = base.itemInfo.level.ToString();
        Dictionary<uint, Upgrade> dic_Upgrade = DicDataManager.GetInstance().dic_Upgrade;
        // The level cap is one past the Upgrade row count: with 50 rows, level 51 is maxed, and
        // any lower level reads row level + 1.
        if (base.itemInfo.level >= dic_Upgrade.Count + 1)
        {
            this.MaxLevelTips.SetActive(true);
            this.CommonLevel.SetActive(false);
        }
        else
        {
            this.MaxLevelTips.SetActive(false);
            this.CommonLevel.SetActive(true);
            newColor = "ff2f2f";
            this.grade = dic_Upgrade[base.itemInfo.level + 1u];
            // Soul must cover NeedNum, or the upgrade button stays disabled and the cost shows in
            // the shortfall color.
            if (ISingleton<GameDataMgr>.Instance().Soul >= this.grade.NeedNum)
            {
                newColor = "4ed77e";
                this.UpgradeButton.interactable = true;
            }
            this.NeedSoul.text = Util.SetTextColor(Util.ShowMoney(this.grade.NeedNum), newColor);
        }
    }

    /// <summary>
    /// Confirmation is asked only when item 1902 will be spent; a pieces-only advance goes ahead at
    /// once.
    /// </summary>
    public virtual void OnClickAndvancedCallBack()
    {
        if (this.costNvwo > 0)
        {
            UIManager.Instance.ShowMessageBox(string.Format("是否消耗{0}女蜗石", this.costNvwo), MessageBoxType.Cancle_OK, new MsgBoxCallBack(this.OnSureAndvancedk));
        }
        else
        {
            this.OnSureAndvancedCallBack();
        }
    }

    public virtual void OnSureAndvancedCallBack()
    {
        // Fight is read before any change so ShowFight can compare it with the value read
        // afterwards.
        int armyTotalFight = ArmyDataMgr.Instance().GetArmyTotalFight();
        // Quality is raised before ShowItemTips redraws, so the redraw recomputes costs for the
        // following step.
        base.itemInfo.AddQaulity();
        if (this.costPiece > 0)
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(base.mHeroData.Piece, this.costPiece);
        }
        if (this.costNvwo > 0)
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(1902u, this.costNvwo);
        }
        base.ShowItemTips(base.itemInfo);
        // Only IllustratedUI and RoleUI are sent a refresh; any other open window gets no message.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.IllustratedUI)
        {
            UIManager.Instance.SendMsg(WindowID.IllustratedUI, WindowMsgID.IllstatedChangeShowTypeToggle, base.mHeroData.Type);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.RoleUI)
        {
            UIManager.Instance.SendMsg(WindowID.RoleUI, WindowMsgID.UpdateItemUI, base.itemInfo);
        }
        ISingleton<CommonTip>.Instance().ShowTip("升阶成功  " + base.itemInfo.m_qaulity, TipType.PopTip, 1.5f);
        int armyTotalFight2 = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<CommonTip>.Instance().ShowFight(armyTotalFight, armyTotalFight2);
    }

    private void OnSureAndvancedk(MessageBoxEvent evt)
    {
        // Any result other than OK cancels the advance without spending anything.
        if (evt != MessageBoxEvent.OK)
        {
            return;
        }
        this.OnSureAndvancedCallBack();
    }

    public void OnClickUpgradeCallBack()
    {
        int armyTotalFight = ArmyDataMgr.Instance().GetArmyTotalFight();
        // Soul is spent by adding the negative of grade.NeedNum; this relies on grade having been
        // set by ShowSelfItemData.
        ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, -this.grade.NeedNum, null, false);
        base.itemInfo.AddLevel();
        base.ShowItemTips(base.itemInfo);
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.IllustratedUI)
        {
            UIManager.Instance.SendMsg(WindowID.IllustratedUI, WindowMsgID.IllstatedChangeShowTypeToggle, base.mHeroData.Type);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.RoleUI)
        {
            UIManager.Instance.SendMsg(WindowID.RoleUI, WindowMsgID.UpdateItemUI, base.itemInfo);
        }
        ISingleton<CommonTip>.Instance().ShowTip("升级成功  " + base.itemInfo.level, TipType.PopTip, 1.5f);
        int armyTotalFight2 = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<CommonTip>.Instance().ShowFight(armyTotalFight, armyTotalFight2);
    }

    public void OnClickCloseButton()
    {
        base.gameObject.SetActive(false);
        UnityEngine.Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Left empty so the base class's click-to-close does nothing here; the panel closes only
    /// through OnClickCloseButton.
    /// </summary>
    public override void CloseItemTips()
    {
    }

    public void OnShowIllstraTips(GameObject obj)
    {
        // A card click opens the illustration popup for this hero's type and ID.
        TipsManager.GetInstance().LoadItemShowIlluStraTips(base.mHeroData.Type, base.mHeroData.ID);
    }
}
