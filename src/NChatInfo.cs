/// <summary>
/// A player of the online list: where the task server says they are, and whether they are online.
/// </summary>
public class NChatInfo
{
    public int id;
    public int uid;
    public int tableid;
    public int roomidx;
    public string roomid;
    public bool online;
}
