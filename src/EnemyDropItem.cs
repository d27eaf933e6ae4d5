/*
 * Splits a drop string on AppConst.GameFenHao into an item id and a count, labels the tier as
 * index+1, and shows the count only when it is above 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyDropItem : MonoBehaviour
{
    public Text Dec;
    public ItemUI itmeUI;

    public void SetData(string drop,int index)
    {
        string[] data = drop.Split(AppConst.GameFenHao);
        Dec.text = Util.GetDec(index+1)+"阶掉落";
        itmeUI.SetData(uint.Parse(data[0]));
        if (int.Parse(data[1]) > 1)
        {
            itmeUI.SetCount(int.Parse(data[1]), 1);
        }
    }
}
