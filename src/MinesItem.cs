using UnityEngine;
using UnityEngine.UI;
using dbc;

/// <summary>A mine's yield: its item, the store held against the most it holds, and the rate.</summary>
public class MinesItem : MonoBehaviour
{
    public ItemUI Item;
    public Text Num;
    public Text Speed;

    public void SetData(Mines mine)
    {
        Item.SetData(mine.ItemID);
        Num.text = ISingleton<MinesMgr>.Instance().GetMinesNum(mine.ID) + "/" + mine.Max;
        Speed.text = "每小时 " + mine.Speed;
    }
}
