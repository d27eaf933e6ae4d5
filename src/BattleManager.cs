/// <summary>
/// Starts battles. The battle itself is not among the game's scripts: its window opens as a
/// placeholder.
/// </summary>
public class BattleManager : ISingleton<BattleManager>
{
    /// <summary>The kind of the battle entered last.</summary>
    public BattleType CurBattleType;

    /// <summary>Records the battle's kind and opens the battle window over the current one.</summary>
    public void EnterBattleUI(BattleType type)
    {
        CurBattleType = type;
        UIManager.Instance.ShowWindow(WindowID.BattleUI, true);
    }
}
