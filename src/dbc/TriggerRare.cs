namespace dbc
{
    /// <summary>A row of the TriggerRare design table.</summary>
    public class TriggerRare
    {
        public int ID;
        public string Name;
    }
}
