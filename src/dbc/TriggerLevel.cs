namespace dbc
{
    /// <summary>A row of the TriggerLevel design table.</summary>
    public class TriggerLevel
    {
        public uint ID;
    }
}
