namespace dbc
{
    /// <summary>A row of the Yinju design table.</summary>
    public class Yinju
    {
        public uint ID;
    }
}
