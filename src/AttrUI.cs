/*
 * Shows one attribute as a name and a value, and appends a coloured bonus when the item's quality
 * is above 1.
 */
using UnityEngine;
using dbc;
using UnityEngine.UI;

public class AttrUI : MonoBehaviour
{
    public Text AttrName;
    public Text AttrValue;
    public void SetData(ItemInfo info,ItemAttr attr, int index = -1)
    {
       AttrName.text = Util.GetAttrNameByID(attr.id);
        if (info != null)
        {
            if (info.m_qaulity > 1)
            {
                // The bonus is the developed value minus the base value: a base of 10 and a
                // developed value of 14 shows as 10+4.
                AttrValue.text = attr.attrValue+"+"+Util.SetTextColor((info.GetDevAttrValueByID(attr.id)-attr.attrValue).ToString(),"4ed77e");
            }
            else
            {
                AttrValue.text = attr.attrValue.ToString();
            }
            
        }
        else
        {
            AttrValue.text = attr.attrValue.ToString();
        }
    }
}
