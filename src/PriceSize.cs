using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One coin of a price (index 0 gold, 1 silver, 2 copper): its icon and amount; GetSize is its
/// width, for placing the next coin after it.
/// </summary>
public class PriceSize : MonoBehaviour
{
    public Image Icon;
    public Text Num;

    public float GetSize()
    {
        return Icon.rectTransform.sizeDelta.x + Num.preferredWidth;
    }

    public void SetData(int index, uint num)
    {
        Icon.sprite = ResourceManager.LoadSprite("icon_coin" + index);
        Num.text = num.ToString();
    }
}
