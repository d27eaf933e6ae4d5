using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An amount of one currency: the currency's icon and the number, aligned by ShowType.
/// </summary>
public class ShowMoneyUI : MonoBehaviour
{
    public Image Icon;
    public Text Num;

    public void SetData(ShowType type, int num, MoneyType moneyType)
    {
        // The currency's item (type 0, the currency as its subtype) gives the icon.
        foreach (dbc.Item item in DicDataManager.GetInstance().dic_Item.Values)
        {
            if (item.Type == 0 && item.SubType == (uint)moneyType)
            {
                Icon.sprite = ResourceManager.LoadSprite(item.Icon);
            }
        }
        Num.text = num.ToString();
        Num.alignment = type == ShowType.Left ? TextAnchor.MiddleLeft : type == ShowType.Right ? TextAnchor.MiddleRight : TextAnchor.MiddleCenter;
    }
}
