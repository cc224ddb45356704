using Cyrador.Game;

/// <summary>
/// The profile card opened from the hall chat by a user name alone: the table's card
/// (BJGameUserInfoPanel) in its chat mode.
/// </summary>
public static class BJUserInfoPanel
{
    public static void newUserInfo(string username)
    {
        Player player = new Player();
        player.username = username;
        BJGameUserInfoPanel.newUserInfo(player, true);
    }
}
