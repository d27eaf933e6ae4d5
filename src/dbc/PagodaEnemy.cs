namespace dbc
{
    /// <summary>A row of the PagodaEnemy design table.</summary>
    public class PagodaEnemy
    {
        public uint ID;
        public string Dia;
        public string Enemy;
    }
}
