/// <summary>
/// What became of a private message: stored because the receiver is offline.
/// </summary>
public enum ChatMsgResult
{
    OFFLINE_RESULT = 1
}
