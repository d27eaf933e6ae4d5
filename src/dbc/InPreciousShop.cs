namespace dbc
{
    /// <summary>A row of the InPreciousShop design table.</summary>
    public class InPreciousShop
    {
        public uint ID;
    }
}
