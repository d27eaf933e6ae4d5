namespace dbc
{
    /// <summary>A row of the ZhouID design table.</summary>
    public class ZhouID
    {
        public int ID;
        public string Name;
    }
}
