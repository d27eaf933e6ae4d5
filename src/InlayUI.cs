/*
 * Gem panel for an equipment tips view. It shows as many slots as the item's quality and fills
 * each one from the equipment's InlayStones array; the clear button empties every visible slot.
 */
using dbc;
using UnityEngine;

public class InlayUI : MonoBehaviour
{
    private ItemEquipDevTips EquipTips;
    private Item itemData;

    //UI插槽
    public InlayItem[] Inlaylist;
    //设置插槽
    public void SetData(ItemEquipDevTips tips)
    {
        EquipTips = tips;
        itemData = tips.ItemData;
        UpdateUI();
    }
    //更新装备界面
    public void UpdateUI()
    {
        uint[] list = EquipTips.itemInfo.InlayStones;
        for (int i = 0; i < Inlaylist.Length; i++)
        {
            // Quality 3 shows slots 0 to 2, so InlayStones needs at least that many entries.
            Inlaylist[i].gameObject.SetActive(i < itemData.Quality);
            if (i < itemData.Quality)
            {
                Inlaylist[i].SetData(EquipTips.itemInfo, i, list[i]);
            }
        }
    }
        
   
    //清除所有宝石
    public void OnClickClearCallBack()
    {
        foreach (InlayItem item in Inlaylist)
        {
            if (item.gameObject.activeSelf)
            {
                item.ClearItemUI();
            }
        }
    }
}
