/// <summary>
/// The kind of game the player entered last.
/// </summary>
public class GameTypeScript
{
    public enum GameType
    {
        none,
        blackjack,
        baccarat,
        Roulett
    }

    public static GameType _gameType = GameType.none;
}
