/*
 * Bag slot that, when its Toggle turns on, highlights itself and sends its item to the bag window,
 * but only while that window is the one currently shown.
 */
using UnityEngine;
using dbc;
using UnityEngine.UI;

public class BagItemUI : ItemUI
{
    public WindowID wID = WindowID.BagUI;

    public override void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {
            Util.LogYang("BagItemUI-----  BagItemUI");

            ShowHighligth(true);

            if (UIManager.Instance.CurShowWnd.wndID == wID)
            {
                UIManager.Instance.SendMsg(wID, WindowMsgID.ChageBagItemToggle, mInfo);
            }
        }
    }
}
