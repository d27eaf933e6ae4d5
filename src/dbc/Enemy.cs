/*
 * Holds the fields of one Enemy design table row as plain data with no logic; EnemyTable keeps
 * these rows in its tlist.
 */
namespace dbc
{
    /// <summary>A row of the Enemy design table.</summary>
    public class Enemy
    {
        /// <summary>
        /// The row's key, a uint as in most design tables here; Barracks alone uses an int ID.
        /// </summary>
        public uint ID;
        public int BaseValue1;
        public int BaseValue2;
        public int BaseValue3;
        public int BaseValue4;
        public string card;
        public string Drop1;
        public string Drop2;
        public string Drop3;
        public string Drop4;
        public string Drop5;
        public string Drop6;
        public uint profes;
        public int Rare;
        public int Rich;
        public uint Skill;
        public int Spirit;
        public uint SubType;
        public string SubTypeName;
        public uint Type;
        public uint Zhenxing;
    }
}
