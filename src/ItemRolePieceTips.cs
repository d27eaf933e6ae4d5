/*
 * Builds a hero shard tooltip on its own, without the inherited ShowSelfItemData chain: it
 * resolves the hero from the shard ID and redraws profession, rarity, staged details and the
 * combine cost. The held shard count decides which details appear and how the cost splits between
 * shards and stones. The computed costPiece and costNvwo are what the inherited promotion click
 * and the overridden OnSureAndvancedCallBack later spend.
 */
using System;
using System.Collections.Generic;
using dbc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tooltip for a hero shard item: reveals hero details in stages by shard count and lets the shards
/// be combined into the hero.
/// </summary>
public class ItemRolePieceTips : ItemRoleDevTips
{
    public Text CardDec;

    /// <summary>
    /// base.ShowSelfItemData is not called, since the inherited versions key the hero table by
    /// ItemID, which here is a shard ID; what they would set is redone below.
    /// </summary>
    public override void ShowSelfItemData()
    {
        // Shard item IDs are the hero ID plus 20000.
        base.mHeroData = DicDataManager.GetInstance().dic_Hero[base.ItemID - 20000u];
        this.Profe1.gameObject.SetActive(base.mHeroData.profes1 != 0u);
        this.Profe2.gameObject.SetActive(base.mHeroData.profes2 != 0u);
        if (base.mHeroData.profes1 != 0u)
        {
            this.Profe1.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType((ProfeType)base.mHeroData.profes1));
        }
        if (base.mHeroData.profes2 != 0u)
        {
            this.Profe2.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType((ProfeType)base.mHeroData.profes2));
        }
        this.Rare.text = Util.SetTextColor(DicDataManager.GetInstance().dic_TriggerRare[base.mHeroData.Rare].Name, (Quality)base.mHeroData.Rare);
        this.AndancedButton.interactable = false;
        // The four table base stats are built up front but shown only at the first shard stage, so
        // AttrUIList needs at least four slots.
        List<ItemAttr> list = new List<ItemAttr>();
        ItemAttr itemAttr = new ItemAttr();
        itemAttr.id = base.mHeroData.BaseID1;
        itemAttr.attrValue = base.mHeroData.BaseValue1;
        list.Add(itemAttr);
        ItemAttr itemAttr2 = new ItemAttr();
        itemAttr2.id = base.mHeroData.BaseID2;
        itemAttr2.attrValue = base.mHeroData.BaseValue2;
        list.Add(itemAttr2);
        ItemAttr itemAttr3 = new ItemAttr();
        itemAttr3.id = base.mHeroData.BaseID3;
        itemAttr3.attrValue = base.mHeroData.BaseValue3;
        list.Add(itemAttr3);
        ItemAttr itemAttr4 = new ItemAttr();
        itemAttr4.id = base.mHeroData.BaseID4;
        itemAttr4.attrValue = base.mHeroData.BaseValue4;
        list.Add(itemAttr4);
        // Clears a click handler left from an earlier display, so the artwork is clickable only
        // when the last stage re-adds it.
        UIEventListener.Get(this.Card.gameObject).onClick = null;
        this.CardDec.gameObject.SetActive(false);
        // Replaces any itemInfo passed to ShowItemTips with the current inventory stack for this
        // shard ID; it is null when none are held.
        base.itemInfo = ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(base.ItemID);
        if (base.itemInfo != null)
        {
            // Thresholds unlock in order: 2 shards for stats, 4 for skill, 6 for formation, 8 for
            // the artwork and its illustration click.
            if (base.itemInfo.num >= 2)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    this.AttrUIList[i].SetData(base.itemInfo, list[i], -1);
                }
            }
            if (base.itemInfo.num >= 4)
            {
                this.skill.SetData(base.mHeroData.Skill, base.itemInfo.skill_level, base.itemInfo.skill_exp);
            }
            if (base.itemInfo.num >= 6)
            {
                // Formation uses the shard item's table quality, not an instance quality.
                this.Zhenxing.SetData(base.mHeroData.Zhenxing, base.ItemData.Quality, ItemZhenXingShowType.Right);
            }
            if (base.itemInfo.num >= 8)
            {
                this.CardDec.gameObject.SetActive(true);
                this.Card.sprite = ResourceManager.LoadSprite(base.mHeroData.Card);
                UIEventListener.Get(this.Card.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnShowIllstraTips);
            }
        }
        Dictionary<uint, Advanced> dic_Advanced = DicDataManager.GetInstance().dic_Advanced;
        string newColor = "ff2f2f";
        // Combining always uses the first Advanced row, the same table as promotion from quality
        // 0.
        this.ad = dic_Advanced[1u];
        int num = 0;
        // Example: rarity 3 reads the second entry of the first Advanced row's cost list.
        this.cost = int.Parse(this.ad.Cost.Split(new char[]
        {
            AppConst.GameFenHao
        })[(int)(base.mHeroData.Rare - 2)]);
        // With no shards owned, itemInfo is null and the count stays 0, so the whole cost falls to
        // stones.
        if (base.itemInfo != null)
        {
            num = base.itemInfo.num;
        }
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
        // Example: 12 shards against a cost of 10 gives costNvwo -2, reset to 0 below, and
        // costPiece 10, so the 2 extra shards are kept.
        this.costNvwo = this.cost - num;
        if (this.costNvwo <= 0)
        {
            this.costNvwo = 0;
            newColor = "4ed77e";
            this.AndancedButton.interactable = true;
        }
        else
        {
            ItemInfo stoneInfo = ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(1902u);
            if (stoneInfo != null && stoneInfo.num >= this.costNvwo)
            {
                newColor = "4ed77e";
                this.AndancedButton.interactable = true;
            }
        }
        this.NvWoShi.text = Util.SetTextColor(this.costNvwo.ToString(), newColor);
    }

    public void OnClickShowInfoCallBack()
    {
        TipsManager.GetInstance().LoadShowInfoTips("信息收集", DicDataManager.GetInstance().dic_Information[104].TEXT);
    }

    /// <summary>
    /// Unlike the base class, this grants the hero itself instead of raising quality, then closes
    /// since the shard view no longer applies.
    /// </summary>
    public override void OnSureAndvancedCallBack()
    {
        // These amounts are the ones set at the last display; inventory is not checked again here.
        if (this.costPiece > 0)
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(base.mHeroData.Piece, this.costPiece);
        }
        if (this.costNvwo > 0)
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(1902u, this.costNvwo);
        }
        // Adds one item under the hero row's own ID; unlike the base class, no fight-power popup
        // follows.
        ISingleton<ItemDataMgr>.Instance().GMGetItem(base.mHeroData.ID, 1, true);
        // Only the illustrated view is told to refresh; the base class's role window branch has no
        // counterpart here.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.IllustratedUI)
        {
            UIManager.Instance.SendMsg(WindowID.IllustratedUI, WindowMsgID.IllstatedChangeShowTypeToggle, base.mHeroData.Type);
        }
        this.OnClickCloseButton();
    }
}
