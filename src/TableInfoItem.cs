/// <summary>
/// The table picked in a table list; -1 for none.
/// </summary>
public class TableInfoItem
{
    public static int currentIndex = -1;
}
