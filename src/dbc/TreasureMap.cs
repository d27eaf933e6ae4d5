namespace dbc
{
    /// <summary>A row of the TreasureMap design table.</summary>
    public class TreasureMap
    {
        public uint ID;
    }
}
