/*
 * A craft list entry. When its toggle turns on, it highlights itself and sends its item id to the
 * equipment window. Turning the toggle off does nothing here.
 */
using UnityEngine;

/// <summary>
/// 打造UI中的ITEM
/// </summary>
public class EquipItemUI : ItemUI {

    public override void OnValueChanged()
    {
        if (GetComponent<UnityEngine.UI.Toggle>().isOn)
        {
            ShowHighligth(true);
            //发送传递数据改变回调
            UIManager.Instance.SendMsg(WindowID.EquipUI, WindowMsgID.ChageBagItemToggle, mID);
        }
    }
}
