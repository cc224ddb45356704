using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The logged-in user's session and what the server sent at login: the session keys, the query of
/// the config request, the config itself, the items on sale and the store's products.
/// </summary>
public static class UserData
{
    public enum LoginType
    {
        GUEST,
        FACEBOOK
    }

    /// <summary>
    /// A store product: its key, id, currency symbol and price.
    /// </summary>
    public class LocalPayInfo
    {
        public string paykey;
        public string productid;
        public string symbol;
        public string price;
    }

    public static string username = string.Empty;
    public static string sessionKey = string.Empty;
    public static string pkey = string.Empty;
    public static string shortpkey = string.Empty;

    /// <summary>
    /// Path and query of the config request, given by the login reply.
    /// </summary>
    public static string param = string.Empty;

    /// <summary>
    /// 1 while the login is a new user's first one.
    /// </summary>
    public static int new_user_login;
    public static bool offline;
    public static LoginType loginType;
    public static Hashtable configs = new Hashtable();
    public static ArrayList itemsArrayList = new ArrayList();
    public static Dictionary<string, LocalPayInfo> payinfos = new Dictionary<string, LocalPayInfo>();

    /// <summary>
    /// Reads the login reply: {"sessionKey", "param", "new_user_login"}.
    /// </summary>
    public static void analyzeLoginInfo(string reply)
    {
        Hashtable data = (Hashtable)MiniJSON.jsonDecode(reply);
        sessionKey = (string)data["sessionKey"];
        param = (string)data["param"];
        new_user_login = System.Convert.ToInt32(data["new_user_login"]);
    }

    /// <summary>
    /// Reads the config's user: whose session this is.
    /// </summary>
    public static void analyzeUserInfo(string user)
    {
        username = (string)((Hashtable)MiniJSON.jsonDecode(user))["username"];
    }

    /// <summary>
    /// The items that can be given to players, from the config's normal props.
    /// </summary>
    public static void analyzeItems(ArrayList items)
    {
        itemsArrayList.Clear();
        foreach (object item in items)
        {
            GameItemInfo info = new GameItemInfo();
            obtarix.framework.utils.ObjectUtils.copyValues(item, info, null, false);
            itemsArrayList.Add(info);
        }
    }

    /// <summary>
    /// The width of a text in half-width characters: a character outside ASCII counts two.
    /// </summary>
    public static int GetStringLength(string text)
    {
        int length = 0;
        foreach (char c in text)
            length += c > 127 ? 2 : 1;
        return length;
    }
}
