/// <summary>
/// Refreshes the friends the panels know from the friends' rank lists.
/// </summary>
public static class FPanelFriendRefresh
{
    public static void setFriendsList()
    {
        foreach (FriendInfo friend in FPanelData.friendRanksGolds)
            if (!FPanelData.isMyFriend(friend.username))
                FPanelData.myFriendNames.Add(friend.username);
    }
}
