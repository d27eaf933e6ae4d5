/*
 * A value struct pairing an item id with a map id and a flag.
 */
using dbc;

public struct EquipMakeType
{
    public bool IsFromMap;

    public uint ItemID;

    public int MapID;
}
