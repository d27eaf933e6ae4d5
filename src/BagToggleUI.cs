/*
 * Bag tab: when its Toggle turns on it sends ChangeBagTag with its item type and package to window
 * wID, where BagUI reloads the grid.
 */
using UnityEngine;
using UnityEngine.UI;
using dbc;

public class BagToggleUI : MonoBehaviour
{
    public WindowID wID;

    public ItemType type;

    public PackageType package;

    public void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {
            BagToggleContent con;

            con.ty = this.type;
            
            con.pg = package;

            UIManager.Instance.SendMsg(wID, WindowMsgID.ChangeBagTag, con);
        }
    }

}
