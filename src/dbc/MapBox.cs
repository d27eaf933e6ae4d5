namespace dbc
{
    /// <summary>A row of the MapBox design table.</summary>
    public class MapBox
    {
        public uint ID;
    }
}
