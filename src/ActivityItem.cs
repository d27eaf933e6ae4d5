/*
 * One row of the activity list: it shows an activity's texts and opens that activity's window when
 * clicked.
 */
using UnityEngine;
using dbc;
using UnityEngine.UI;
using System;

public class ActivityItem : MonoBehaviour {

    public Text Titile;
    public Text Dec;
    public Text Type;
    private WindowID wID;
    public void SetData(object obj)
    {
        // Direct cast, so data that is not an Activity throws.
        Activity data = (Activity)obj;
        Titile.text = data.Name;
        Dec.text = data.Explain1;
        Type.text = data.Explain2;
        // The table's ActivityUI number is used as a WindowID directly.
        wID = (WindowID)(data.ActivityUI);
    }

    public void OnClickToActivityUI()
    {
        UIManager.Instance.ShowWindow(wID, true);
    }
}
