namespace dbc
{
    /// <summary>A row of the Thing design table.</summary>
    public class Thing
    {
        public uint ID;
    }
}
