/*
 * Extends the prop tip with count, sale price and a use button, and carries out a prop's effect
 * when the player uses it. UseProp takes the effect from the item's dic_ItemUse row, applies it
 * through the game managers, then consumes one item and refreshes the bag. The random helpers pick
 * drops with Unity's Random, grant them straight away and return the list for the reward tip.
 */
using UnityEngine;
using UnityEngine.UI;
using dbc;
using System.Collections.Generic;

public class ItemPropDevTips : ItemPropTips {
    public GameObject UseButton;
    public Text Num;    
    public GameObject SellButton;
    public Text SellText;

    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();
        Num.text = "数量 " + itemInfo.num;
        if (ShowMoney != null)
        {
            ShowMoney.SetData(ShowType.Left, (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);
            ShowMoney.gameObject.SetActive(ItemData.CanSale);
        }

        if (SellButton != null)
        {
            SellButton.SetActive(ItemData.CanSale);
        }
        if (ItemData.CanSale)
        {
            SellText.text = "售价";
        }
        else
        {
            SellText.text = "不可出售";
        }
        // Shown only for items the table marks as usable.
        UseButton.gameObject.SetActive(ItemData.CanUse);       
    }

    /// <summary>
    /// 点击使用道具按钮
    /// </summary>
    public void OnClickUseCallBack()
    {
        Util.LogError("使用了物品");
        UseProp();
    }

    private void UseProp()
    {
        // The item must have a dic_ItemUse row; its Type selects the effect and Param feeds it.
        ItemUse itemUse = DicDataManager.GetInstance().dic_ItemUse[ItemID];
        switch ((PropType)itemUse.Type)
        {
            case PropType.AHpProp:
            case PropType.AMpProp:
                // HP and MP props are handed off to the use window with the item id and return
                // without consuming anything here.
                UIManager.Instance.CloseWindow(WindowID.BagUI);
                UIManager.Instance.ShowWindow(WindowID.UsePropUI, true);
                UIManager.Instance.SendMsg(WindowID.UsePropUI, WindowMsgID.UsePropShowUI, ItemID);
                return;
            case PropType.AHpMpProp:
                ArmyDataMgr.Instance().AddAllHpMp(itemUse.Param);
                CommonTip.Instance().ShowTip(itemUse.Des, TipType.PopTip, 1.5f);
                break;
            case PropType.ASrategy:
                GameDataMgr.Instance().AddStrategy((int)itemUse.Param);
                CommonTip.Instance().ShowTip(itemUse.Des, TipType.PopTip, 1.5f);
                break;
            case PropType.ACoin:
                GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, (int)itemUse.Param, null, false);
                break;
            case PropType.ARandompiece:
                //随机物品
                List<DropItem> dropPieceItemList = RandomPiece((int)itemUse.Param);
                TipsManager.GetInstance().LoadGetItemTips(dropPieceItemList);
                break;
            case PropType.ARandomProp:
                //果脯随机产生道具
                if (!ISCanRandomProp(itemUse.Param))
                {
                    return;
                }
                break;
            case PropType.KunLunJing:
                CommonTip.Instance().ShowTip("成功使用昆仑镜", TipType.PopTip, 1.5f);
                UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UseMoveNoTriggerEnemy, (int)itemUse.Param);
                break;
            case PropType.AddSoul:
                GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, (int)itemUse.Param, null, false);
                break;
        }
        //消耗道具
        ItemDataMgr.Instance().UseItem(ItemID, 1);
        // Reached by every type except the HP/MP hand-off and a failed key check, including types
        // with no case, after one item is consumed.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
        {
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, itemInfo);
        }

    }



    /// <summary>
    /// 随机获取物品
    /// </summary>
    /// <param name="num"></param>
    private List<DropItem> RandomPiece(int num)
    {
        List<DropItem> dropPieceItemList = new List<DropItem>();
        List<uint> randomID = new List<uint>();
        // Candidates are every hero whose Rare is 3; at least one must exist, or indexing the
        // empty list throws.
        Dictionary<uint, Hero> dirHeroData = DicDataManager.GetInstance().dic_Hero;
        foreach (KeyValuePair<uint, Hero> hero in dirHeroData)
        {
            if (hero.Value.Rare == 3)
            {
                randomID.Add(hero.Key);
            }
        }
        DropItem dropItem = new DropItem();
        // One candidate is picked at random, and its key plus 20000 becomes the granted id.
        dropItem.id = randomID[Random.Range(0, randomID.Count)] + 20000;//随机
        dropItem.num = num;
        dropPieceItemList.Add(dropItem);
        ItemDataMgr.Instance().GMGetItem(dropItem.id, dropItem.num, false);
        return dropPieceItemList;
    }
    /// <summary>
    /// 判断是否可以随机道具
    /// </summary>
    private bool ISCanRandomProp(uint cost)
    {
        // cost is the id of the key item that must be in the bag.
        ItemInfo keyInfo = ItemDataMgr.Instance().GetOverLayItemByID(cost);
        if (keyInfo == null)
        {
            CommonTip.Instance().ShowTip("钥匙不足", TipType.PopTip, 1.5f);
            return false;
        }
        // The key is consumed before the rewards are granted.
        ItemDataMgr.Instance().UseItem(keyInfo.Id, 1);
        TipsManager.GetInstance().LoadGetItemTips(GetPropList(cost));
        return true;
    }

    /// <summary>
    /// 随机获取三个道具
    /// </summary>
    private List<DropItem> GetPropList(uint cost) {
        List<DropItem> dirRandomData = ItemUseMgr.Instance().GetBoxList(cost);
        List<DropItem> boxItemList = new List<DropItem>();
        DropItem dropItem = null;
        // Three picks with replacement, so the same entry can come up more than once; the box list
        // must not be empty.
        for (int i = 0; i < 3; ++i)
        {
            dropItem = dirRandomData[Random.Range(0, dirRandomData.Count)];
            boxItemList.Add(dropItem);
            ItemDataMgr.Instance().GMGetItem(dropItem.id, dropItem.num, false);
        }
        return boxItemList;
    }
}
