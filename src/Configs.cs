/*
 * Holds process-wide settings as static fields: build identity, debug flags, service addresses and
 * server URLs derived from HttpServerUrl. The derived URL fields are computed once at type
 * initialization, so assigning HttpServerUrl alone leaves them unchanged. ChangeLocalOrLine resets
 * the base and rebuilds each derived field. The access token is not kept in memory; it is read
 * from and written to PlayerPrefs on each access. The class is marked for binding to Lua scripts
 * through SLua.
 */
using System.Collections;

using SLua;

[CustomLuaClass]
public static class Configs {

    // 不需要从assets目录下加载的lua脚本
    public static UnityEngine.TextAsset[] luaScripts;

    public static string version;//程序集
    public static string devicetype;//设备类型
    public static string bundleid;//程序标识
    public static string downloadURL;//下载标识
    public static bool DebugMode = true;//调试模式
    public static bool DefaultUseLang = true;//默认使用的语言

    public static string mainLua = "game";//主入口
    public static int TimerInterval = 1;//定时器时间间隔
    public static int GameFrameRate = 90;//游戏的帧率
    public static string UserId = string.Empty;//用户id
    public static string AppName = "baccarat";//工程名称
    /// <summary>
    /// Static initializers run in textual order, so this must stay below AppName; if it were placed
    /// above, AppName would still be null and the prefix would be just the underscore.
    /// </summary>
    public static string AppPrefix = AppName + "_";//工程前缀
    public static string ResDirectory = "game/";//资源生成目录
    public static string CheckverUrl = "http://tt.portal.example/download/checkver.php";
    public static string IAPListUrl = "http://tt.portal.example/download/checkver.php";
    public static string LoginGuestUrl = "http://tt.portal.example/download/checkver.php";
    public static string LoginFacebookUrl = "http://tt.portal.example/download/checkver.php";
    public static string LoginRegUrl = "http://tt.portal.example/download/checkver.php";
    public static string CyradorUrl = "http://www.partner.example";

    public static string WebUrl = string.Empty;    //平台官网地址
    public static string SocketAddress = string.Empty;//socket连接地址
    public static int SocketPort = 0;//socket端口
    public static int GAME_ID = 9;//游戏id
    public static string HttpServerUrl = "https://bj.service.example";
    /// <summary>
    /// Built from HttpServerUrl at type initialization, and unchanged until ChangeLocalOrLine
    /// rebuilds it.
    /// </summary>
    public static string HttpServerQQUrl = HttpServerUrl + "/tencent/mobile/mobile.php?";		//qq服务器url
    public static string HttpServerSinaWeiBoUrl = HttpServerUrl + "/weibo/mobile.php?";//新浪微博服务器url
    public static string HttpServerAvatarUrl1 = HttpServerUrl + "/main/avatar.php?id=";//头像服务器url
    public static string HttpServerAvatarUrl = HttpServerUrl + "/main/avataragent.php?id=";//代理头像
    public static string HttpServerAvatarUrlUid = HttpServerUrl + "/main/avatar.php?uid=";
    /// <summary>
    ///  CDN服务器Url
    /// </summary>
    public static string CdnServer = "http://cdn.service.example/bj"; //下载资源动态包使用的cdn服务器

    /// <summary>
    /// 用户信息(http方式取得的用户信息）
    /// </summary>
    public static string UserInfo = HttpServerUrl + "/main/personal.php";

	/// <summary>
	/// Both get and set use the same PlayerPrefs key, so the token persists across sessions; when
	/// the key is unset, get returns the empty string.
	/// </summary>
	public static string cyradorAccess_token {
      get {
        return UnityEngine.PlayerPrefs.GetString("happiaccesstoken", string.Empty);
      }
      set {
        UnityEngine.PlayerPrefs.SetString("happiaccesstoken", value);
      }
   }
    ///
    /// 玩家个人信息在后台服中的命名定义
    ///
    public static System.Collections.Hashtable FRIEND = new System.Collections.Hashtable(){
		  {"logindate", "logindate"},
		  {"seatNum", "seatNum"},
		  {"headImageUrl", "avatar" },
		  {"username", "username"},
		  {"name", "nickname"},
		  {"uid", "uid"},
		  {"pid", "pid"},
		  {"sex", "gender"},
		  {"chip", "golds" },
		  {"friendsbonus", "friendsbonus"},
		  {"chipRank", "chipRank"},
		  {"exps", "exps"},
		  {"rank", "rank"},
		  {"level", "level"},
		  {"levelRank", "levelRank"},
		  {"vip",  "vip" },
		  {"usercp", "usercp"},
		  {"roomid", "roomid"},
		  {"tableid", "tableid"},
 		  {"friendsbonus_send", "friendsbonus_send"},
		  {"homeurl", "homeurl"}
      };



    /// <summary>
    /// log是否显示
    /// </summary>
    public static void ContralLogShow(bool _isShowdebug, bool _isShowlualoger)
    {
		//将系统的打印日志定位到镜像台显示
		Debuger.isOpenDebug		= _isShowdebug;
        // The first flag only switches Debuger output; the second is passed on to LogerHelper.
        LogerHelper.SetLogger(_isShowlualoger);
    }

    /// <summary>
    /// 线上线下区分。
    /// </summary>
    public static void ChangeLocalOrLine(float onLine)
    {
        // This is an exact float comparison: only 0 selects the first server, and any other value,
        // such as 0.5 or -1, selects the second.
        if(onLine == 0f)
        {
            HttpServerUrl = "https://bj.service.example";
        }
        else
        {
            HttpServerUrl = "https://bjt.service.example";
        }
        
        // Every derived URL is rebuilt here in the same shape as its initializer so it follows the
        // new base; a field left out of this list would keep pointing at the previous server.
        HttpServerQQUrl         = HttpServerUrl + "/tencent/mobile/mobile.php?";		//qq服务器url
        HttpServerSinaWeiBoUrl  = HttpServerUrl + "/weibo/mobile.php?";                 //新浪微博服务器url
        HttpServerAvatarUrl1    = HttpServerUrl + "/main/avatar.php?id=";               //头像服务器url
        HttpServerAvatarUrl     = HttpServerUrl + "/main/avataragent.php?id=";          //代理头像
        HttpServerAvatarUrlUid  = HttpServerUrl + "/main/avatar.php?uid=";
        UserInfo                = HttpServerUrl + "/main/personal.php";                 //用户信息
    }
}
