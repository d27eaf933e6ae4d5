namespace dbc
{
    /// <summary>A row of the Train design table.</summary>
    public class Train
    {
        public uint ID;
    }
}
