namespace dbc
{
    /// <summary>A row of the RandomItem design table.</summary>
    public class RandomItem
    {
        public uint ID;
        public int barNum;
        public int barNum2;
        public int MallNum;
        public int MallPrice;
    }
}
