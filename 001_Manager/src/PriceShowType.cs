public enum PriceShowType
{
    SellType,
}
