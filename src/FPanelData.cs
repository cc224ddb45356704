using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Data of the side panels: chat history, friends, rank lists and shop packs.
/// </summary>
public static class FPanelData
{
    public static ArrayList pubNChatMsgList = new ArrayList();
    public static ArrayList priNChatMsgList = new ArrayList();
    public static List<string> myFriendNames = new List<string>();
    public static long SelfWorldWinGold;
    public static long SelfFriWinGold;
    public static ArrayList worldRanksGolds = new ArrayList();
    public static ArrayList worldRankLevel = new ArrayList();
    public static ArrayList worldRankWins = new ArrayList();
    public static ArrayList friendRanksGolds = new ArrayList();
    public static ArrayList friendRankLevel = new ArrayList();
    public static ArrayList friendRankWins = new ArrayList();
    public static ArrayList shopChipsItems = new ArrayList();

    /// <summary>
    /// The bankrupt offer's two PayPal packs (the offer sets their chips).
    /// </summary>
    public static ArrayList PayPalChipsItems = new ArrayList { new FPPayItem(), new FPPayItem() };

    public static bool isMyFriend(string username)
    {
        return myFriendNames.Contains(username);
    }
}
