/// <summary>
/// Entry kinds by numeric code, from 1 for props to 5 for enemies.
/// </summary>
public enum ItemType
{
    Prop = 1,
    Material = 2,
    Equip = 3,
    Role = 4,
    Enemy = 5,
}
