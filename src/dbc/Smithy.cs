namespace dbc
{
    /// <summary>A row of the Smithy design table.</summary>
    public class Smithy
    {
        public uint ID;
        public string MakeEquip;
        public string Num;
        public int Quality;
    }
}
