using System.Collections.Generic;

/// <summary>
/// What props give when used.
/// </summary>
public class ItemUseMgr : ISingleton<ItemUseMgr>
{
    /// <summary>
    /// The drops of the box opened with the key cost: the Drop list ("id;num" pairs split by
    /// GameJingHao) of the random-prop row whose Param is that key.
    /// </summary>
    public List<DropItem> GetBoxList(uint cost)
    {
        List<DropItem> list = new List<DropItem>();
        foreach (dbc.ItemUse use in DicDataManager.GetInstance().dic_ItemUse.Values)
        {
            if (use.Type == (uint)PropType.ARandomProp && use.Param == cost)
            {
                foreach (string drop in use.Drop.Split(AppConst.GameJingHao))
                {
                    string[] pair = drop.Split(AppConst.GameFenHao);
                    DropItem item = new DropItem();
                    item.id = uint.Parse(pair[0]);
                    item.num = int.Parse(pair[1]);
                    list.Add(item);
                }
            }
        }
        return list;
    }
}
