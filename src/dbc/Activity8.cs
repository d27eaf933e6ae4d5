namespace dbc
{
    /// <summary>A row of the Activity8 design table.</summary>
    public class Activity8
    {
        public uint ID;
    }
}
