using System;
using System.Collections.Generic;

/// <summary>
/// What ShowGoodsUI shows: a title, a tip, the goods (item ids with their counts, as text) and
/// the claim button's action, which works only when CanClick is set.
/// </summary>
public class ShowGoodsData
{
    public bool CanClick;

    public Action OnClickEvent;

    public List<string> ThingID = new List<string>();

    public List<string> ThingNum = new List<string>();

    public string TipText;

    public string Title;
}
