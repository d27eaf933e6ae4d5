namespace dbc
{
    /// <summary>A row of the Junxian design table.</summary>
    public class Junxian
    {
        public uint ID;
        public uint AttrID;
        public int AttrMin;
        public string Icon;
        public string Name;
        public int NeedBody;
        public int NeedHero;
        public int Quality;
    }
}
