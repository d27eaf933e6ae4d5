/// <summary>
/// Currency kinds numbered from 1 for coin through 3 for soul.
/// </summary>
public enum MoneyType
{
    MoneyType_Coin = 1,
    MoneyType_Diamond = 2,
    MoneyType_Soul = 3,
}
