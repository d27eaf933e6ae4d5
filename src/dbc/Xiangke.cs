namespace dbc
{
    /// <summary>A row of the Xiangke design table.</summary>
    public class Xiangke
    {
        public uint ID;
    }
}
