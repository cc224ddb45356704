/// <summary>
/// What the table is set up for: the gamblers' duel or a normal table.
/// </summary>
public class DownloadGameResources
{
    public static bool GamblersDuel { get; set; }
}
