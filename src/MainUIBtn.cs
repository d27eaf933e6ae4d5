/*
 * An icon button on the main city. Awake registers its click, press and release handlers.
 * InitData, called from MainCityUI, activates the button, stores the table row's window id and
 * loads its sprite. Pressing shrinks the icon to 90% until release, and clicking opens the stored
 * window.
 */
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class MainUIBtn : MonoBehaviour
{
    public WindowID mWid;
    public Image BtnIcon;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnMainCityBtnClicked;
        UIEventListener.Get(gameObject).onDown = OnPress;
        UIEventListener.Get(gameObject).onUp = OnUp;
    }

    void OnPress(GameObject obj)
    {
        BtnIcon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
    }
    void OnUp(GameObject obj)
    {
        BtnIcon.transform.localScale = Vector3.one;
    }

    public void InitData(dbc.UIManager uiData)
    {
        gameObject.SetActive(true);
        // The table's ID is cast straight to WindowID, so table IDs must match the enum values.
        mWid = (WindowID)uiData.ID;
        BtnIcon.sprite = ResourceManager.LoadSprite(uiData.IconName);
    }

    public void OnMainCityBtnClicked(GameObject go)
    {
        UIManager.Instance.ShowWindow(mWid, true);
    }
}
