namespace dbc
{
    /// <summary>A row of the RiseStar design table.</summary>
    public class RiseStar
    {
        public uint ID;
        public int AttrValue;
    }
}
