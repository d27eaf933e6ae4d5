/// <summary>
/// The tavern's and the resource ground's two kinds; the values are the MoneyType each one pays
/// with, as the windows cast one to the other.
/// </summary>
public enum BarType
{
    Coin = 1,
    Gold = 2,
}
