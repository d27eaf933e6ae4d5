namespace dbc
{
    /// <summary>A row of the BaoEnemy design table.</summary>
    public class BaoEnemy
    {
        public uint ID;
    }
}
