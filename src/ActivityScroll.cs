/*
 * Binds each recycled scroll row by passing its activity table entry to the row's ActivityItem.
 */
using UnityEngine;
using CommonComponent;

public class ActivityScroll : UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<ActivityItem>().SetData(data);
    }

}
