namespace dbc
{
    /// <summary>A row of the Barracks design table.</summary>
    public class Barracks
    {
        public int ID;
        public int BarracksHp;
    }
}
