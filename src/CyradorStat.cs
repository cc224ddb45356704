/// <summary>
/// Sends one statistics point to the host through ExternalInterface.callExtern as a JSON object
/// with point, value and cate fields, built with DataUtil.Hash and MiniJSON. The shorter setPoint
/// overloads pass a value of 1, and the one-argument form also picks GAME_PLAY as the category. The
/// callbacks method passed as the reply handler does nothing.
/// </summary>
public class CyradorStat
{
    public const string GAME_LOGIN = "登录游戏";
    public const string GAME_PAY = "支付";
    public const string GAME_PLAY = "玩";
    public const string GAME_SOCIAL = "社交";
    public const string GAME_CHAT = "聊天";
    public const string GAME_OTHER = "游戏操作";
	
	public CyradorStat()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

    // pointName 点名；pointvalue 默认1；cateName 分类
    public static void setPoint(string pointName, object pointvalue, string cateName)
    {
        setPointStat(pointName, pointvalue, cateName);
    }

    public static void setPoint(string pointName, string cateName)
    {
        setPointStat(pointName, 1, cateName);
    }

    public static void setPoint(string pointName)
    {
        setPointStat(pointName, 1, GAME_PLAY);
    }

    private static void setPointStat(string pointName, object pointvalue, string cateName)
    {
        ExternalInterface.callExtern(9, callbacks, MiniJSON.jsonEncode(DataUtil.Hash("point", pointName, "value", pointvalue, "cate", cateName)));
    }

    private static void callbacks(string data)
    {
    }
}
