using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the goods of a ShowGoodsData (sent as the ShowGoods message) with its title and tip; the
/// claim button, enabled by CanClick, answers its OnClickEvent.
/// </summary>
public class ShowGoodsUI : UIWndBase
{
    public Text Title;
    public Text TipText;
    public ItemUI[] ItemList;
    public Button GetButton;

    private ShowGoodsData mData;

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.ShowGoods)
        {
            mData = (ShowGoodsData)param;
            Title.text = mData.Title;
            TipText.text = mData.TipText;
            // Unused slots are hidden.
            for (int i = 0; i < ItemList.Length; i++)
            {
                ItemList[i].gameObject.SetActive(i < mData.ThingID.Count);
                if (i < mData.ThingID.Count)
                {
                    ItemList[i].SetData(uint.Parse(mData.ThingID[i]));
                    ItemList[i].SetCount(int.Parse(mData.ThingNum[i]));
                }
            }
            GetButton.interactable = mData.CanClick;
        }
    }

    public void OnClickGetButton()
    {
        mData.OnClickEvent();
    }
}
