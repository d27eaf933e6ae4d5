namespace dbc
{
    /// <summary>A row of the Skill design table.</summary>
    public class Skill
    {
        public uint ID;
        public string Bufflist;
        public int Cost;
        public string Dec;
        public string Exp;
        public string Name;
        public string Value;
    }
}
