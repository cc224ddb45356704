/// <summary>
/// A card to deal: the seat, the card, and the type of the hand it ends.
/// </summary>
public class DealPokerInfo
{
    public int pos;
    public string index;
    public int cardType;
}
