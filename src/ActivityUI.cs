using System.Collections.Generic;
using dbc;

/// <summary>
/// The activity list: one row per row of the Activity table; a row's click opens its activity's
/// window.
/// </summary>
public class ActivityUI : UIWndBase
{
    public ActivityScroll mScroll;

    public override void InitUIData()
    {
        base.InitUIData();
        mScroll.InitData(new List<Activity>(DicDataManager.GetInstance().dic_Activity.Values));
        mScroll.Refresh();
    }
}
