namespace dbc
{
    /// <summary>A row of the CityEnemy design table.</summary>
    public class CityEnemy
    {
        public uint ID;
    }
}
