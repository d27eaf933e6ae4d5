namespace dbc
{
    /// <summary>A row of the Activity3 design table.</summary>
    public class Activity3
    {
        public uint ID;
    }
}
