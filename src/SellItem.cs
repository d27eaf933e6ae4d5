/// <summary>
/// An entry of a shop: the item id, how many one purchase starts at, the unit price and its currency.
/// </summary>
public class SellItem
{
    public uint id;

    public int num = 1;

    public int price;

    public MoneyType type;
}
