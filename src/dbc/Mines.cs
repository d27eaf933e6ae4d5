namespace dbc
{
    /// <summary>A row of the Mines design table.</summary>
    public class Mines
    {
        public uint ID;
        public string Name;
        /// <summary>The item the mine yields, Speed of it an hour, up to Max held.</summary>
        public uint ItemID;
        public int Speed;
        public int Max;
    }
}
