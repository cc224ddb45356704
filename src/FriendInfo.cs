/// <summary>
/// A player of a rank list (world or friends), filled from the server's row.
/// </summary>
public class FriendInfo : obtarix.framework.data.DependencyObject
{
    public string username
    {
        get { return (string)GET("username", string.Empty); }
        set { SET("username", value); }
    }

    public string nickname
    {
        get { return (string)GET("nickname", string.Empty); }
        set { SET("nickname", value); }
    }

    public long golds
    {
        get { return (long)GET("golds", 0L); }
        set { SET("golds", value); }
    }

    public int level
    {
        get { return (int)GET("level", 0); }
        set { SET("level", value); }
    }

    public long changes
    {
        get { return (long)GET("changes", 0L); }
        set { SET("changes", value); }
    }
}
