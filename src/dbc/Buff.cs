namespace dbc
{
    /// <summary>A row of the Buff design table.</summary>
    public class Buff
    {
        public uint ID;
    }
}
