namespace dbc
{
    /// <summary>A row of the UpdateMap design table.</summary>
    public class UpdateMap
    {
        public uint ID;
        public int Code;
    }
}
