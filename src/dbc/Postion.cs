namespace dbc
{
    /// <summary>A row of the Postion design table.</summary>
    public class Postion
    {
        public uint ID;
        public string HitRateShow;
    }
}
