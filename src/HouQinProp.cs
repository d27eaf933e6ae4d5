using System.Collections.Generic;

/// <summary>
/// One support (后勤) group: the item id in each of its slots.
/// </summary>
public class HouQinProp
{
    public List<uint> EquipIDs = new List<uint>();

    public void SetEquipByPart(int part, uint id)
    {
        while (EquipIDs.Count <= part)
        {
            EquipIDs.Add(0);
        }
        EquipIDs[part] = id;
    }
}
