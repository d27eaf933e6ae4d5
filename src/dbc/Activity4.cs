namespace dbc
{
    /// <summary>A row of the Activity4 design table.</summary>
    public class Activity4
    {
        public uint ID;
    }
}
