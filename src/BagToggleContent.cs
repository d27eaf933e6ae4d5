/// <summary>
/// Pairs a PackageType with an ItemType; being a struct, it copies on assignment.
/// </summary>
public struct BagToggleContent
{
    public PackageType pg;

    public ItemType ty;
}
