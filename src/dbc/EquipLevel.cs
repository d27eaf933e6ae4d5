namespace dbc
{
    /// <summary>A row of the EquipLevel design table.</summary>
    public class EquipLevel
    {
        public uint ID;
        public float Atk;
        public float Hp;
        public float Mp;
        public float Speep;
    }
}
