/*
 * Fills one row of the rank detail view with the ranks whose quality equals level, labelling level
 * 0 with its own title and other levels as a number followed by 品.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JunxianLevelUI : MonoBehaviour
{
    public Text LevelText;

    public JunxianItem[] ItemList;

    public void SetData(int level)
    {
        List<uint> list = ISingleton<JunXianMgr>.Instance().GetJunXianListByLevel(level);
        if(level == 0)
        {
            LevelText.text = "元首";
        }
        else
        {
            LevelText.text = Util.GetDec(level) + "品";
        }
        
        for (int i = 0;i< ItemList.Length; i++)
        {
            // Slots beyond the matching ranks are hidden; ranks beyond the slot count are not
            // shown.
            if(i < list.Count)
            {
                ItemList[i].SetData(list[i]);
            }
            else
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
    }
}
