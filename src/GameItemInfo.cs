/// <summary>
/// An item a player can send to another at the table, with its price in chips.
/// </summary>
public class GameItemInfo
{
    public int pid;
    public string name;
    public long chipPrice;
}
