namespace dbc
{
    /// <summary>A row of the Information design table.</summary>
    public class Information
    {
        public int ID;
        public string TEXT;
    }
}
