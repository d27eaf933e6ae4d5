namespace dbc
{
    /// <summary>A row of the Dak design table.</summary>
    public class Dak
    {
        public uint ID;
        public uint InMap;
        public string Name;
        public uint Sell;
        public int SellNum;
        public uint Use;
    }
}
