namespace dbc
{
    /// <summary>A row of the Celuefu design table.</summary>
    public class Celuefu
    {
        public uint ID;
    }
}
