/*
 * Remembers its tab index and, only when its Toggle turns on, sends that index to EquipUI as
 * ChangeBagTag.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipToggle : MonoBehaviour
{
    int type;
    public void SetData(int index)
    {
        this.type = index;
    }
    //当选项改变时调用
    public void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
            UIManager.Instance.SendMsg(WindowID.EquipUI, WindowMsgID.ChangeBagTag, type);
    }
}
