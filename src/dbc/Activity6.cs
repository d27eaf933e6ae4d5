namespace dbc
{
    /// <summary>A row of the Activity6 design table.</summary>
    public class Activity6
    {
        public uint ID;
    }
}
