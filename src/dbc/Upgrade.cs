namespace dbc
{
    /// <summary>A row of the Upgrade design table.</summary>
    public class Upgrade
    {
        public uint ID;
        public int NeedNum;
    }
}
