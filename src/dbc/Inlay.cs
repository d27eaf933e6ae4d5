namespace dbc
{
    /// <summary>A row of the Inlay design table.</summary>
    public class Inlay
    {
        public uint ID;
        public string AttrValue;
    }
}
