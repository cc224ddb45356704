using System.Collections;

/// <summary>
/// A chat message: its kind (ChatMsgType), sender, receiver, text and, for a private one, the
/// result (ChatMsgResult).
/// </summary>
public class NChatMsg
{
    public byte type;
    public int fromid;
    public int toid;
    public int result;
    public string fromname;
    public string fromnick;
    public string msg;
    public string toname;
    public string tonick;

    /// <summary>
    /// Reads a message the chat server sent, when one is given.
    /// </summary>
    public NChatMsg(Hashtable data)
    {
        if (data == null)
            return;
        type = System.Convert.ToByte(data["type"]);
        fromid = System.Convert.ToInt32(data["fromid"]);
        toid = System.Convert.ToInt32(data["toid"]);
        result = System.Convert.ToInt32(data["result"]);
        fromname = System.Convert.ToString(data["fromname"]);
        fromnick = System.Convert.ToString(data["fromnick"]);
        msg = System.Convert.ToString(data["msg"]);
        toname = System.Convert.ToString(data["toname"]);
        tonick = System.Convert.ToString(data["tonick"]);
    }
}
