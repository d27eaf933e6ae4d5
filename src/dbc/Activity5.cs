namespace dbc
{
    /// <summary>A row of the Activity5 design table.</summary>
    public class Activity5
    {
        public uint ID;
    }
}
