using System.Collections;

/// <summary>
/// The social side of the user: the world's richest players.
/// </summary>
public class SnsUserInfo
{
    public static SnsUserInfo instance = new SnsUserInfo();

    public ArrayList golds = new ArrayList();
}
