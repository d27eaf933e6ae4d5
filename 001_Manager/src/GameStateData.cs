using System;

public static class GameStateData
{
    public static GameState GetGameState()
    {
        throw new NotImplementedException("area B");
    }

    public static void SetGameState(GameState state)
    {
        throw new NotImplementedException("area B");
    }
}
