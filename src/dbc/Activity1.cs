namespace dbc
{
    /// <summary>A row of the Activity1 design table.</summary>
    public class Activity1
    {
        public uint ID;
    }
}
