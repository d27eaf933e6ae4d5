using System.Collections.Generic;

/// <summary>
/// The support groups. Like the armies they are not saved: SetBagItemData places each item of
/// the support package back at its saved position.
/// </summary>
public class HouQinDataMgr : ISingleton<HouQinDataMgr>
{
    public List<HouQinProp> HouQinList = new List<HouQinProp>();

    public HouQinDataMgr()
    {
        for (int i = 0; i < 5; i++)
        {
            HouQinList.Add(new HouQinProp());
        }
    }

    public List<HouQinProp> GetHouQinList()
    {
        return HouQinList;
    }

    public void SetHouQinData(ItemInfo info)
    {
        HouQinList[info.package_pos.x].SetEquipByPart(info.package_pos.y, info.Id);
    }
}
