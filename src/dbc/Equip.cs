namespace dbc
{
    /// <summary>A row of the Equip design table.</summary>
    public class Equip
    {
        public uint ID;
        public uint AttrID;
        public int AttrMax;
        public int AttrMin;
        public uint BaseID;
        public int BaseValue;
        public uint profes;
    }
}
