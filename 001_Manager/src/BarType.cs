public enum BarType
{
    Coin,
    Gold,
}
