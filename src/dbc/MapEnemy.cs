namespace dbc
{
    /// <summary>A row of the MapEnemy design table.</summary>
    public class MapEnemy
    {
        public uint ID;
    }
}
