/*
 * One picker entry. Given gem info, it shows the icon and count and inlays that gem on click; with
 * null info it stays in remove mode and clears the slot.
 */
using UnityEngine;
using dbc;
using UnityEngine.UI;

public class InlayItemcase : MonoBehaviour
{
    public Image icon;
    public Text num;
    private InlayItem mInlayItem;
    private uint id;
    /// <summary>
    /// Starts true, so entries built with null info act as removers.
    /// </summary>
    private bool reduce=true;

    public void SetData(InlayItem item,ItemInfo info)
    {
        mInlayItem = item;

        if (info != null)
        {
            Item data = DicDataManager.GetInstance().GetItemDataByID(info.Id);
            icon.sprite = ResourceManager.LoadSprite(data.Icon);
            num.text = info.num.ToString();
            reduce = false;
            id = info.Id;
        }
        
    }

    public void OnClickItemCase()
    {
        if (reduce)
        {
            mInlayItem.ClearItemUI();
        }
        else
        {
            mInlayItem.InlayItemUI(id);
        }
    }
}
