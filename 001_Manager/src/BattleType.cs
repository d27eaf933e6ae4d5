public enum BattleType
{
    Expedition,
}
