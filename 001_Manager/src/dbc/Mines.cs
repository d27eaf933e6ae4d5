namespace dbc
{
    /// <summary>A row of the Mines design table.</summary>
    public class Mines
    {
        public uint ID;
        public string Name;
    }
}
