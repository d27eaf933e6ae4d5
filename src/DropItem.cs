/// <summary>
/// An item id and a count; CopyCatItemUI passes one to LoadGetItemTips.
/// </summary>
public class DropItem
{
    public uint id;

    public int num;
}
