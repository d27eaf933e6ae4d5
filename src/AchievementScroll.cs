/*
 * Binds each recycled scroll row by passing its data, an achievement id, to the row's
 * AchievementItem.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonComponent;

public class AchievementScroll : UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<AchievementItem>().SetData((uint)data);
    }
}
