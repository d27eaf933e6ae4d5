namespace dbc
{
    /// <summary>A row of the DongEnemy design table.</summary>
    public class DongEnemy
    {
        public uint ID;
    }
}
