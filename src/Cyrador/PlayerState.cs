namespace Cyrador
{
    /// <summary>
    /// Where the server says the player is (Player.state).
    /// </summary>
    public enum PlayerState
    {
        NORMAL = 0,
        JOKEROOM = 1
    }
}
