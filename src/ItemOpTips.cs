/*
 * Shows an item tip with two actions: buying the item, and placing the shown item into a chosen
 * equip or logistics slot. ShowBuyPanel stores the sale details that OnClickBuyButton sends on.
 * SetOpButton stores the target slot that OnClickOpButton reads, so it must run before that click.
 * Before an equip-slot move, the weapon's profession is checked against the hero in the same x
 * position. Moves into any other package type skip that check.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base tip for items that can be bought or placed in an equip or logistics slot. The op button
/// stays hidden until SetOpButton supplies a target slot.
/// </summary>
public class ItemOpTips : ItemTipsBase
{
    public Button OpButton;

    public GameObject BuyPanel;
    public ShowMoneyUI ShowMoney;
    private PackageType pType = PackageType.PackageType_Equip;
    private SellItem mSellitem = new SellItem();
    /// <summary>
    /// Stays true unless ShowBuyPanel changes it, and OnClickBuyButton passes it to LoadBuyTips.
    /// </summary>
    private bool showtips = true;

    /// <summary>
    /// Stays null until SetOpButton runs, and OnClickOpButton reads its pType and position.
    /// </summary>
    private SelectEquip mSelect;
    /// <summary>
    /// Looked up again on every op click and handed to the equip call as the item that the moved
    /// item replaces.
    /// </summary>
    private ItemInfo curInfo;
    public override void ShowSelfItemData() {
        if (OpButton != null) {
            OpButton.gameObject.SetActive(false);
        }
        
    }

    public void ShowBuyPanel(ShowType type, int price, MoneyType mType, int num = 1, bool show = true)
    {
        if (BuyPanel != null)
        {
            BuyPanel.gameObject.SetActive(true);
            ShowMoney.SetData(type, price, mType);
            mSellitem.type = mType;
            mSellitem.id = ItemID;
            mSellitem.price = price;
            // These values are kept for OnClickBuyButton, so ShowBuyPanel has to run first. With
            // no BuyPanel, nothing is recorded.
            mSellitem.num = num;
            this.showtips = show;
        }
    }

    //我要购买点击
    public void OnClickBuyButton()
    {
        Util.LogYang("显示购买界面");
        TipsManager.GetInstance().LoadBuyTips(ItemID, mSellitem, this.showtips);
    }

    /// <summary>
    /// 上阵或者卸下
    /// </summary>
    public void OnClickOpButton() {
        //替换的下面装备
        curInfo = ItemDataMgr.Instance().GetItemByPostion(mSelect.pType, mSelect.pos_x, mSelect.pos_y);
        //替换的上面装备
        if (itemInfo == curInfo)
        {
            // The shown item is the same object that already sits in the target slot, so nothing
            // is moved.
            CommonTip.Instance().ShowTip("该装备已装上", TipType.PopTip, 1.5f);
        }
        else
        {
            // An item out exploring cannot be moved.
            if (itemInfo.is_explore)
            {
                CommonTip.Instance().ShowTip("正在探险中,不能移除", TipType.PopTip, 1.5f);
            }
            else
            {
                // Only equip-package slots get the profession check. Any other package type goes
                // straight to HouQinEquipItem.
                if (mSelect.pType == PackageType.PackageType_Equip)
                {
                    //先判断是否可以装备
                    if (IsCanEquip(itemInfo, mSelect.pos_x, mSelect.pos_y))
                    {
                        // The window is closed before the equip runs.
                        UIManager.Instance.CloseWindow(UIManager.Instance.CurShowWnd.wndID);
                        ItemDataMgr.Instance().ArmyEquipItem(itemInfo, mSelect.pos_x, mSelect.pos_y, curInfo);
                    }
                }
                else
                {
                    UIManager.Instance.CloseWindow(UIManager.Instance.CurShowWnd.wndID);
                    ItemDataMgr.Instance().HouQinEquipItem(itemInfo, mSelect.pos_x, mSelect.pos_y, curInfo);
                }
            }
        }
    }

    public void SetOpButton(SelectEquip pos) {
        if (OpButton != null) {
            OpButton.gameObject.SetActive(true);
        }
        mSelect = pos;
    }

    /// <summary>
    /// 判断是否可以装备
    /// </summary>
    /// <param name="common"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private bool IsCanEquip(ItemInfo common, int x, int y)
    {
        //装备的TIPS，判断能否装备
        if (y == (int)EquipPosition.Position_Wuqi_ATK)
        {
            //武器，判断武将
            ItemInfo roleInfo = ItemDataMgr.Instance().GetItemByPostion(PackageType.PackageType_Equip, x, ArmyProp.LeaderPart);
            // With no hero in the leader slot at this x, any weapon is accepted.
            if (roleInfo != null)
            {
                dbc.Hero heroData = DicDataManager.GetInstance().dic_Hero[roleInfo.Id];
                // A weapon with profession 0 fits any hero. Otherwise it must equal one of the
                // hero's two professions. For example, a weapon with profession 3 and a hero with
                // professions 1 and 2 is rejected.
                if (common.GetProfe() > 0 && common.GetProfe() != heroData.profes1 && common.GetProfe() != heroData.profes2)
                {
                    CommonTip.Instance().ShowTip("选择武器与武将不匹配", TipType.PopTip, 1.5f);
                    return false;
                }
            }
        }
        else if (y == ArmyProp.LeaderPart)
        {
            //武将，判断武器
            ItemInfo equipInfo = ItemDataMgr.Instance().GetItemByPostion(PackageType.PackageType_Equip, x, (int)EquipPosition.Position_Wuqi_ATK);
            // With no weapon in this x's weapon slot, any hero is accepted, using the same
            // profession rule as the weapon case.
            if (equipInfo != null)
            {
                dbc.Hero heroData = DicDataManager.GetInstance().dic_Hero[common.Id];
                if (equipInfo.GetProfe() > 0 && equipInfo.GetProfe() != heroData.profes1 && equipInfo.GetProfe() != heroData.profes2)
                {
                    CommonTip.Instance().ShowTip("选择武将与武器不匹配", TipType.PopTip, 1.5f);
                    return false;
                }
            }
        }
        // Slots other than the weapon and leader positions are never checked, so they always pass.
        return true;
    }
}
