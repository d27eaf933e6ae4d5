namespace dbc
{
    /// <summary>A row of the Chengjiu design table.</summary>
    public class Chengjiu
    {
        public uint ID;
        public string Des;
        public string Name;
        public int Num;
        public int ShowNum;
        public int Type;
        public int Value;
        public int ValueNum;
        public int Weizhi;
    }
}
