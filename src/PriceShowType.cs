/// <summary>
/// Ways a price can be shown; SellType, value 0, is the only one.
/// </summary>
public enum PriceShowType
{
    SellType,
}
