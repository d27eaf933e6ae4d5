/*
 * Feeds the HonorItem on each recycled scroll row with that row's Rongyu data object.
 */
using UnityEngine;

using dbc;

public class HonorScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, System.Object data)
    {
        gobj.GetComponent<HonorItem>().SetData(data);
    }
}
