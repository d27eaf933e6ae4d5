namespace dbc
{
    /// <summary>A row of the MapSkill design table.</summary>
    public class MapSkill
    {
        public uint ID;
        public string Des;
        public string Icon;
        public string Name;
        public int Num;
    }
}
