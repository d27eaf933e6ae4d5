/// <summary>
/// Where the client is: signing in (GameLogin, the start) or playing (InGame).
/// </summary>
public static class GameStateData
{
    private static GameState state = GameState.GameLogin;

    public static GameState GetGameState()
    {
        return state;
    }

    public static void SetGameState(GameState state)
    {
        GameStateData.state = state;
    }
}
