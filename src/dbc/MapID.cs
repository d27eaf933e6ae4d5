namespace dbc
{
    /// <summary>A row of the MapID design table.</summary>
    public class MapID
    {
        public uint ID;
        public string Name;
        public int Body;
    }
}
