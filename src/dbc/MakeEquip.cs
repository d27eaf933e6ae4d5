namespace dbc
{
    /// <summary>A row of the MakeEquip design table.</summary>
    public class MakeEquip
    {
        public uint ID;
        public string MakeFrom;
    }
}
