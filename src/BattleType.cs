/// <summary>
/// Battle kinds; Expedition (0) is the only one, recorded by BattleManager.EnterBattleUI.
/// </summary>
public enum BattleType
{
    Expedition,
}
