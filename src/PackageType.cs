/// <summary>
/// Bags an item can sit in; SelectEquipUI takes equipment from PackageType_Common.
/// </summary>
public enum PackageType
{
    PackageType_Common = 0,
    PackageType_Equip = 1,
    PackageType_HouQin = 2,
}
