/*
 * A map cell whose object is named "id_x_y", with x = pos % col and y = pos / col; pos 7 and col 5
 * give "id_2_1".
 */
using UnityEngine;
using UnityEngine.UI;

public class MapItem : MonoBehaviour
{
    [HideInInspector]
    public int Postion;
    public Image Icon;

    public void SetData(int pos,string icon,int col,uint id)
    {
        Postion = pos;
        Icon.sprite = ResourceManager.LoadSprite(icon);
        this.gameObject.name = id+"_"+Postion % col + "_" + Postion / col;
    }
}
