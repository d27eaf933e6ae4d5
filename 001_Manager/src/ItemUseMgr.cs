using System;
using System.Collections.Generic;

public class ItemUseMgr : ISingleton<ItemUseMgr>
{
    public List<DropItem> GetBoxList(uint cost)
    {
        throw new NotImplementedException("area D");
    }
}
