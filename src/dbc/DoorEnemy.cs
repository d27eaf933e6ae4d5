namespace dbc
{
    /// <summary>A row of the DoorEnemy design table.</summary>
    public class DoorEnemy
    {
        public uint ID;
    }
}
