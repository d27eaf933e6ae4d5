using System;
using System.Collections.Generic;

public class ShowGoodsData
{
    public bool CanClick;

    public Action OnClickEvent;

    public List<string> ThingID;

    public List<string> ThingNum;

    public string TipText;

    public string Title;
}
