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

    private int mNum1;

    private int mNum2;

    private BarType mType = BarType.Coin;

    void Start()
    {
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

            SetItemNum(2211, 2212);
        }
        else
        {
            Dec.text = "点击查看钻石武将池";

            SetItemNum(2213, 2214);
        }

        FirstImage.gameObject.SetActive(ISingleton<BarMgr>.Instance().IsFirst(type));

        BarOneItem.SetData(type, mNum1);

        BarTenItem.SetData(type, mNum2);
    }


    /// <summary>
    /// Counts of the single-draw ticket (id1) and ten-draw ticket (id2). A missing stack counts as
    /// 0.
    /// </summary>
    private void SetItemNum(uint id1, uint id2)
    {
        ItemInfo temp1 = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(id1);

        if (temp1 != null)
        {
            mNum1 = temp1.num;
        }
        else
        {
            mNum1 = 0;
        }

        Num1.text = mNum1.ToString();

        ItemInfo temp2 = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(id2);

        if (temp2 != null)
        {
            mNum2 = temp2.num;
        }
        else
        {
            mNum2 = 0;
        }

        Num2.text = mNum2.ToString();
    }
}
