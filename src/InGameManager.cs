/// <summary>
/// The state of the running game.
/// </summary>
public static class InGameManager
{
    public enum GameState
    {
        Starting
    }

    public static GameState State;
}
