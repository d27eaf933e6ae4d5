/*
 * Extends the material tip with count, sale price, and split and synthesis previews.
 * ShowSelfItemData reads the split or synthesis row for the item, shows what would be spent and
 * gained, and builds the ItemInfo to grant. The two click callbacks then consume the source item,
 * add that prebuilt ItemInfo, and refresh the bag if it is the window in front.
 */
using UnityEngine;
using UnityEngine.UI;


public class ItemMaterDevTips : ItemMaterTips
{
    public GameObject SynthesPanel;
    public GameObject SplitPanel;
    public Button SysthButton;
    public Button SplitButton;
    public Text SplitFromName;
    public Text SplitFromNum;
    public Text SplitToName;
    public Text SplitToNum;
    public ItemInfo SplitToInfo;

    public Text SynthFromName;
    public Text SynthFromNum;
    public Text SynthToName;
    public Text SynthToNum;
    public ItemInfo SynthToInfo;

    public Text Num;
    public GameObject SellButton;
    public Text SellText;

    /// <summary>
    /// The required source count, saved at display time so the synthesis callback consumes the same
    /// amount that was shown.
    /// </summary>
    private int mSynthFromNum;
    public override void ShowSelfItemData()
    {
        // The base display runs first; the count, price and panels are then layered on top.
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
        // Items that cannot be sold still show the label, with text saying so instead of the
        // price.
        if (ItemData.CanSale)
        {
            SellText.text = "售价";
        }
        else
        {
            SellText.text = "不可出售";
        }

        SynthesPanel.SetActive(ItemData.CanSynthetic);
        SplitPanel.SetActive(ItemData.CanSplit);

        // A split always costs one source item, as the callback's UseItem(ItemID, 1) shows.
        if (ItemData.CanSplit)
        {
            dbc.ItemSplit split = DicDataManager.GetInstance().dic_itemSplit[ItemID];
            dbc.Item toItem = DicDataManager.GetInstance().GetItemDataByID(split.ItemSplitTo);
            SplitFromName.text = ItemName.text;
            SplitFromNum.text = "-1";
            SplitFromNum.text = Util.SetTextColor(SplitFromNum.text, Util.GetQualityColor((int)Quality.Quality_Orange));
            if (toItem != null)
            {
                SplitToName.text = Util.SetTextColor(toItem.Name, Util.GetQualityColor(toItem.Quality));
                SplitToNum.text = Util.SetTextColor("+" + split.Num, Util.GetQualityColor((int)Quality.Quality_Green));
                // The item to grant is built here with the split count, so the callback adds
                // exactly what the preview showed.
                SplitToInfo = new ItemInfo(toItem,(int)split.Num);
            }
        }

        if (ItemData.CanSynthetic)
        {
            dbc.ItemSynthesis synthes = DicDataManager.GetInstance().dic_itemSynth[ItemID];
            dbc.Item toItem = DicDataManager.GetInstance().GetItemDataByID(synthes.SynthesisTo);
            SynthFromName.text = ItemName.text;
            // Synthesis needs synthes.Num of the source and yields one target item.
            mSynthFromNum = (int)synthes.Num;
            SynthFromNum.text = "-" + synthes.Num;
            if (itemInfo != null)
            {
                if (itemInfo.num < synthes.Num)
                {
                    SynthFromNum.text = Util.SetTextColor(SynthFromNum.text, Quality.Quality_Red);
                }
                else
                {
                    SynthFromNum.text = Util.SetTextColor(SynthFromNum.text, Quality.Quality_Blue);
                }

                // The button is enabled only while the bag count covers the cost; the red or blue
                // count shows the same check.
                SysthButton.interactable = itemInfo.num >= synthes.Num;
            }

            if (toItem != null)
            {
                SynthToName.text = Util.SetTextColor(toItem.Name, Util.GetQualityColor(toItem.Quality));
                SynthToNum.text = "+1";

                SynthToNum.text = Util.SetTextColor(SynthToNum.text, Util.GetQualityColor((int)Quality.Quality_Green));

                // Built here for the callback; the count is always 1 for synthesis.
                SynthToInfo = new ItemInfo(toItem,1);
            }
        }
    }

    public void OnClickSplitCallBack()
    {
        // The source is consumed before the result is added.
        ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, 1);
        ISingleton<ItemDataMgr>.Instance().AddItem(SplitToInfo, true, true);

        // The bag gets an update message only when it is the window in front.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
        {
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, itemInfo);
        }
    }

    public void OnClickSynthCallBack()
    {
        // Uses the count saved when the tip was shown, not a new table read.
        ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, mSynthFromNum);
        ISingleton<ItemDataMgr>.Instance().AddItem(SynthToInfo, true, true);

        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
        {
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, itemInfo);
        }
    }
}
