using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A slot of a shop's list: turning its toggle on highlights it and tells the window it is in
/// which item id was selected (ChageBagItemToggle).
/// </summary>
public class ShopItem : ItemUI
{
    public override void OnValueChanged()
    {
        bool on = GetComponent<Toggle>().isOn;
        ShowHighligth(on);
        if (on)
        {
            UIManager.Instance.SendMsg(GetComponentInParent<UIWndBase>().wndID, WindowMsgID.ChageBagItemToggle, mID);
        }
    }
}
