namespace dbc
{
    /// <summary>A row of the HeroLevel design table.</summary>
    public class HeroLevel
    {
        public uint ID;
        public float Atk;
        public float Hp;
        public float Mp;
        public float Speep;
    }
}
