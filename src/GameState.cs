/// <summary>
/// The client's two phases; GameStateData starts at GameLogin and switches with SetGameState.
/// </summary>
public enum GameState
{
    GameLogin,
    InGame,
}
