namespace dbc
{
    /// <summary>A row of the Activity7 design table.</summary>
    public class Activity7
    {
        public uint ID;
    }
}
