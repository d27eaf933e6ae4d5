/*
 * Tab for one item type. The selected tab's label takes the highlight colour and the others turn
 * white, and switching a tab on tells IllustratedUI to change to its type.
 */
using UnityEngine;
using UnityEngine.UI;

 public class IllustratedItemTypeToggle : MonoBehaviour
{
    public ItemType type;
    public Text Name;
    Color color=new Color(0.7058824f,1f,0.19607843f);

     public void SetData(int index)
     {
         // Index 0 is the default tab and starts highlighted.
         if(index==0)
         Name.color = color;
         else
         {
             Name.color = Color.white;
         }

     }

     public void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {
            Name.color = color;
        UIManager.Instance.SendMsg(WindowID.IllustratedUI, WindowMsgID.IllstatedChangeItemTypeToggle, type);
        }
        else
        {
            Name.color = Color.white;
        }
    }
}
