namespace dbc
{
    /// <summary>A row of the Rongyu design table.</summary>
    public class Rongyu
    {
        public uint ID;
        public string Name;
        public uint Reward;
        public int RongyuValue;
    }
}
