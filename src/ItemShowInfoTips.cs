/*
 * Popup with a title and body text whose background height follows the text; a click destroys it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemShowInfoTips : MonoBehaviour
{
    public Text Title;

    public Text Content;

    public RectTransform Bg;

    public void Start()
    {
        UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCloseSelfCallBack);
    }

    public void SetData(string title, string content)
    {
        this.Title.text = title;
        this.Content.text = content;
        // Width stays 650; height is the text's preferred height plus 85, so 300 gives 385.
        this.Bg.sizeDelta = new Vector2(650f, this.Content.preferredHeight + 85f);
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        base.gameObject.SetActive(false);
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
