namespace dbc
{
    /// <summary>A row of the Formation design table.</summary>
    public class Formation
    {
        public uint ID;
        public string Des;
        public string Name;
        public string Value;
    }
}
