/// <summary>
/// A chip pack of the shop: its price (symbol and money), the chips it gives, and the bankrupt
/// offer it belongs to (1 or 2; 0 for none).
/// </summary>
public class FPPayItem
{
    public int bankrupt;
    public string symbol;
    public string money;
    public string golds;
}
