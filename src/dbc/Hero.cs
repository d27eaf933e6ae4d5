/*
 * Holds one Hero row as plain public fields with no methods or checks, so every value is whatever
 * the loader put there; HeroTable.tlist collects such rows.
 */
namespace dbc
{
    /// <summary>A row of the Hero design table.</summary>
    public class Hero
    {
        public uint ID;
        public uint BaseID1;
        public uint BaseID2;
        public uint BaseID3;
        public uint BaseID4;
        public int BaseValue1;
        public int BaseValue2;
        public int BaseValue3;
        public int BaseValue4;
        public string Card;
        public uint Piece;
        public uint profes1;
        public uint profes2;
        public int Rare;
        public uint Skill;
        public uint Type;
        public uint Zhenxing;
    }
}
