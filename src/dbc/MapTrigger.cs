namespace dbc
{
    /// <summary>A row of the MapTrigger design table.</summary>
    public class MapTrigger
    {
        public uint ID;
        public string Name;
    }
}
