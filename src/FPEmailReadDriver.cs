/// <summary>
/// Whether the mail being read is answered (a reply is being written).
/// </summary>
public class FPEmailReadDriver
{
    public static bool ISReply;
}
