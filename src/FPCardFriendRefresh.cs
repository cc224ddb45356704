/// <summary>
/// Refreshes the friends the profile cards know from the friends' level and wins rank lists.
/// </summary>
public static class FPCardFriendRefresh
{
    public static void setCardFriendsList()
    {
        foreach (FriendInfo friend in FPanelData.friendRankLevel)
            if (!FPanelData.isMyFriend(friend.username))
                FPanelData.myFriendNames.Add(friend.username);
        foreach (FriendInfo friend in FPanelData.friendRankWins)
            if (!FPanelData.isMyFriend(friend.username))
                FPanelData.myFriendNames.Add(friend.username);
    }
}
