namespace dbc
{
    /// <summary>A row of the Explain design table.</summary>
    public class Explain
    {
        public uint ID;
        public string Name;
        public int Type;
    }
}
