namespace dbc
{
    /// <summary>A row of the PropShop design table.</summary>
    public class PropShop
    {
        public uint ID;
    }
}
