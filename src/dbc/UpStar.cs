namespace dbc
{
    /// <summary>A row of the UpStar design table.</summary>
    public class UpStar
    {
        public int ID;
        public int BaseAttr;
        public int ZiZhiAttr;
    }
}
