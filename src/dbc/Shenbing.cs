namespace dbc
{
    /// <summary>A row of the Shenbing design table.</summary>
    public class Shenbing
    {
        public uint ID;
        public uint MakeEquip;
    }
}
