using System.Collections;

/// <summary>
/// The player a chat login answered for.
/// </summary>
public class ChatLogin
{
    public string nickname;
    public string username;

    /// <summary>
    /// Reads the answer's fields when one is given.
    /// </summary>
    public ChatLogin(Hashtable data)
    {
        if (data == null)
            return;
        nickname = System.Convert.ToString(data["nickname"]);
        username = System.Convert.ToString(data["username"]);
    }
}
