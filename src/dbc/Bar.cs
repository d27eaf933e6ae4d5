namespace dbc
{
    /// <summary>A row of the Bar design table.</summary>
    public class Bar
    {
        public uint ID;
        public string Gailv;
        public uint ItemPrice;
        public string Price;
        public uint Reward;
    }
}
