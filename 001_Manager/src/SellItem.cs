public class SellItem
{
    public uint id;

    public int num;

    public int price;

    public MoneyType type;
}
