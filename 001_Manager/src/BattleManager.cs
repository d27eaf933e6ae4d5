using System;

public class BattleManager : ISingleton<BattleManager>
{
    public void EnterBattleUI(BattleType type)
    {
        throw new NotImplementedException("area J");
    }
}
