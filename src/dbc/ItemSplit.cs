namespace dbc
{
    /// <summary>A row of the ItemSplit design table.</summary>
    public class ItemSplit
    {
        public uint ID;
        public uint ItemSplitTo;
        public uint Num;
    }
}
