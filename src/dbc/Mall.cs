namespace dbc
{
    /// <summary>A row of the Mall design table.</summary>
    public class Mall
    {
        public uint ID;
        public int Price;
    }
}
