namespace dbc
{
    /// <summary>A row of the Advanced design table.</summary>
    public class Advanced
    {
        public uint ID;
        public string Cost;
        public int R_ASD;
        public int R_ATS;
        public int R_AWL;
        public int R_AZL;
    }
}
