/// <summary>
/// Kinds of chat message, as the chat server numbers them.
/// </summary>
public enum ChatMsgType
{
    PRIVATE = 0,
    WORLD = 1,
    SYSTEM = 2,
    GUILD = 3,
    LOUDSPEAKER = 4
}
