using System.Collections.Generic;

/// <summary>
/// A blackjack room of the config as the table uses it. chipset (coinsListStr) lists the room's
/// chips as indexes into RoomData.coinsList, e.g. "0|1|2|3".
/// </summary>
public class ChannelInfo
{
    public string roomID;
    public string tableName;
    public string name;
    public string roomBase;
    public string coinsListStr;
    public int tabeID;
    public int onlineMaxNum;
    public int maxBanker;
    public int index;
    public int betLeast;
    public int infoid;
    public int minbosscoin;
    public int minBringChip;
    public int maxBringChip;
    public int rID;
    public int lowBet;
    public int highBet;

    /// <summary>
    /// The room's chip values, smallest first.
    /// </summary>
    public List<int> coinsList = new List<int>();

    /// <summary>
    /// The index in RoomData.coinsList of each of the room's chips.
    /// </summary>
    public List<int> coinsIndexList = new List<int>();

    /// <summary>
    /// Fills coinsIndexList and coinsList from coinsListStr; needs RoomData.coinsList parsed.
    /// </summary>
    public void handleCoinsList()
    {
        coinsList.Clear();
        coinsIndexList.Clear();
        foreach (string piece in coinsListStr.Split('|'))
        {
            int index = int.Parse(piece);
            coinsIndexList.Add(index);
            coinsList.Add(RoomData.coinsList[index]);
        }
    }
}
