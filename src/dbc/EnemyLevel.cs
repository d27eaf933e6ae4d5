namespace dbc
{
    /// <summary>A row of the EnemyLevel design table.</summary>
    public class EnemyLevel
    {
        public uint ID;
    }
}
