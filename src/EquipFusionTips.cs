/*
 * Shows a smithy row's fusion level, the quality it accepts and the chance of each result quality.
 */
using UnityEngine;

public class EquipFusionTips : MonoBehaviour
{
    //============组件
    public UnityEngine.UI.Text Level;
    //熔炼装备数量
    public UnityEngine.UI.Text FusionQuality;
    public UnityEngine.UI.Text NewQuality1;
    public UnityEngine.UI.Text NewQuality1Percent;
    public UnityEngine.UI.Text NewQuality2;
    public UnityEngine.UI.Text NewQuality2Percent;


    public void SetData(dbc.Smithy smithy)
    {
        Level.text = "Lv" + smithy.Quality;
        FusionQuality.text = "能够熔炼所有" + Util.GetQualityName((Quality)smithy.Quality) + "装备";


        // Num is split by AppConst.GameJingHao into entries, and each entry by AppConst.GameFenHao
        // into a quality and a percentage. The first entry fills the first line and each later
        // entry overwrites the second, so at most two are visible.
        string[] num = smithy.Num.Split(AppConst.GameJingHao);
        for (int i = 0; i < num.Length; i++)
        {
            string[] temp = num[i].Split(AppConst.GameFenHao);
            if (i == 0)
            {
                NewQuality1.text = "炼出" + Util.GetQualityName((Quality)uint.Parse(temp[0])) + "装备的概率";
                NewQuality1Percent.text = temp[1] + "%";
            }
            else
            {
                NewQuality2.text = "炼出" + Util.GetQualityName((Quality)uint.Parse(temp[0])) + "装备的概率";
                NewQuality2Percent.text = temp[1] + "%";
            }
        }

    }
}
