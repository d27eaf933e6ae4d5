namespace dbc
{
    /// <summary>A row of the YzEnemy design table.</summary>
    public class YzEnemy
    {
        public uint ID;
        public string Enemy1;
        public string Enemy2;
        public string Enemy3;
        public string Enemy4;
        public string Enemy5;
        public int EnemyLevel;
        public string MapName;
    }
}
