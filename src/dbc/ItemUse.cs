namespace dbc
{
    /// <summary>A row of the ItemUse design table.</summary>
    public class ItemUse
    {
        public uint ID;
        public string Des;
        public string Drop;
        public uint Param;
        public uint Type;
    }
}
