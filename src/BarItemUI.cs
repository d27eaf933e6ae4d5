/*
 * Fills one tavern card from a BarType. SetData stores the type, reads the two ticket stacks into
 * fields, shows the first-time marker from BarMgr.IsFirst, and then hands those counts to the
 * single-draw and ten-draw children. Clicking Icon opens the pool window and sends it the stored
 * type.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One tavern card, coin or diamond, that shows the ticket counts and opens the daily hero pool.
/// </summary>
public class BarItemUI : MonoBehaviour
{
    public Text Dec;

    public Image FirstImage;

    public BarOneItemUI BarOneItem;

    public BarTenItemUI BarTenItem;

    public GameObject Icon;

    public Text Num1;

    public Text Num2;

    private int mOneTicketNum;

    private int mTenTicketNum;

    private BarType mType = BarType.Coin;

    void Start()
    {
        // The handler reads mType when the click happens, so it sends the type from the latest
        // SetData call, or Coin if SetData has not run yet.
        UIEventListener.Get(Icon).onClick = OnClickShowBarPool;
    }

    private void OnClickShowBarPool(GameObject obj)
    {
        UIManager.Instance.ShowWindow(WindowID.BarPoolUI);

        UIManager.Instance.SendMsg(WindowID.BarPoolUI, WindowMsgID.EnterBarPool, mType);
    }

    public void SetData(BarType type)
    {
        mType = type;

        if (type == BarType.Coin)
        {
            Dec.text = "点击查看黄金武将池";

            // The two ids are passed through unchanged as the single-draw and ten-draw ticket ids.
            SetItemNum(2211, 2212);
        }
        else
        {
            Dec.text = "点击查看钻石武将池";

            SetItemNum(2213, 2214);
        }

        FirstImage.gameObject.SetActive(ISingleton<BarMgr>.Instance().IsFirst(type));

        // This has to come after SetItemNum, because the child counts are read from the fields
        // that SetItemNum fills.
        BarOneItem.SetData(type, mOneTicketNum);

        BarTenItem.SetData(type, mTenTicketNum);
    }


    /// <summary>
    /// Counts of the single-draw ticket (oneId) and ten-draw ticket (tenId). A missing stack counts as
    /// 0.
    /// </summary>
    private void SetItemNum(uint oneId, uint tenId)
    {
        ItemInfo oneTicket = ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(oneId);

        if (oneTicket != null)
        {
            mOneTicketNum = oneTicket.num;
        }
        else
        {
            mOneTicketNum = 0;
        }

        Num1.text = mOneTicketNum.ToString();

        ItemInfo tenTicket = ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(tenId);

        if (tenTicket != null)
        {
            mTenTicketNum = tenTicket.num;
        }
        else
        {
            mTenTicketNum = 0;
        }

        Num2.text = mTenTicketNum.ToString();
    }
}
