namespace dbc
{
    /// <summary>A row of the Activity2 design table.</summary>
    public class Activity2
    {
        public uint ID;
    }
}
