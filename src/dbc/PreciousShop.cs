namespace dbc
{
    /// <summary>A row of the PreciousShop design table.</summary>
    public class PreciousShop
    {
        public uint ID;
    }
}
