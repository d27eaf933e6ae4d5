namespace dbc
{
    /// <summary>A row of the Demo_hero design table.</summary>
    public class Demo_hero
    {
        public uint ID;
    }
}
