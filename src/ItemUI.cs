using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An item slot: the icon and count of the item it shows (a bag item, or a table id alone) and a
/// highlight. A slot that is a Toggle has the toggle's change bound to OnValueChanged in its view;
/// a click on the slot hands the bag item to OnClickCallBack when one is set.
/// </summary>
public class ItemUI : MonoBehaviour
{
    public Image Icon;
    public Image Profe;
    public Text Count;
    public GameObject Highlight;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnClickItem;
    }

    private void OnClickItem(GameObject go)
    {
        if (OnClickCallBack != null)
        {
            OnClickCallBack(mInfo);
        }
    }

    public ItemInfo GetInfo()
    {
        return mInfo;
    }

    public uint mID;

    public ItemInfo mInfo;

    public Action<object> OnClickCallBack;

    /// <summary>The slot's toggle changed; slots that are toggles override it.</summary>
    public virtual void OnValueChanged()
    {
    }

    /// <summary>Shows num when it is more than min, else hides the count.</summary>
    public void SetCount(int num, int min = 0)
    {
        Count.gameObject.SetActive(num > min);
        Count.text = num.ToString();
    }

    /// <summary>A bag item, with its count when more than one.</summary>
    public void SetData(ItemInfo info)
    {
        SetData(info.Id);
        mInfo = info;
        SetCount(info.num, 1);
    }

    /// <summary>An item of the table by id, without count.</summary>
    public void SetData(uint id)
    {
        mID = id;
        mInfo = null;
        SetIcon(DicDataManager.GetInstance().dic_Item[id].Icon);
        SetCount(0);
    }

    /// <summary>An empty slot.</summary>
    public void SetDefaultValue()
    {
        mID = 0;
        mInfo = null;
        Icon.sprite = null;
        SetCount(0);
        ShowHighligth(false);
    }

    /// <summary>Takes a reused slot back to its plain look (no highlight) before it is filled again.</summary>
    public void SetDefaultValue2()
    {
        ShowHighligth(false);
    }

    public void SetIcon(string iconName)
    {
        Icon.sprite = ResourceManager.LoadSprite(iconName);
    }

    /// <summary>Shows the profession mark of a hero slot.</summary>
    public void SetProfe(ProfeType type)
    {
        Profe.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType(type));
    }

    public void ShowHighligth(bool show)
    {
        Highlight.SetActive(show);
    }
}
