namespace dbc
{
    /// <summary>A row of the Mapping design table.</summary>
    public class Mapping
    {
        public uint ID;
    }
}
