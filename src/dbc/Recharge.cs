namespace dbc
{
    /// <summary>A row of the Recharge design table.</summary>
    public class Recharge
    {
        public uint ID;
    }
}
