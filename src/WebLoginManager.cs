/*
 * Drives the login sequence against an HTTP server and loads the account and lobby configuration
 * that follows it. guestHttpLogin or facebookHttpLogin sends a request tagged with its kind, and
 * the shared requestSuccessed callback tells the responses apart by that tag. On a login response
 * it stores the login result and calls getServerXML. The XML response is parsed twice, first by
 * LoginSeverXml and then by handleServerXML, which hand each option item to RoomData, UserData,
 * HallInfo and FPanelData and rebuild the ranking lists. Finally loadAppPayInfoList asks the
 * native side for store price data unless it is already cached, and retries until a non-empty
 * answer arrives.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml.Serialization;
using System.Xml;
using Cyrador.Game;
using obtarix.framework.utils;

public class WebLoginManager : BGIRequestResult
{
    /// <summary>
    /// Tags passed to BGHttpRequest and handed back to requestSuccessed and requestFail, which use
    /// them to tell which request finished, so each value must stay distinct.
    /// </summary>
    private const int guestHttpLoginRequestTag = 1;
    private const int facebookHttpLoginRequestTag = 2;
    private const int xmlHttpRequestTag = 3;
    private const int checkVerTag = 4;

    /// <summary>
    /// Created lazily on the first read of instance and reused afterwards.
    /// </summary>
    static WebLoginManager _instance;
    public static WebLoginManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WebLoginManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Filled at the end of handleServerXML from the first two comma-separated parts of the
    /// inviteNum config value.
    /// </summary>
    public static string[] inviteNum = new string[2]; 

    public string sysboard = string.Empty;

    public WebLoginManager()
    {

    }
    /// <summary>
    /// Does nothing when pay info is already cached, so repeated calls after a successful load are
    /// cheap. Otherwise it asks the native layer through callExtern and receives the answer in
    /// onListBack.
    /// </summary>
    public void loadAppPayInfoList()
    {
        if (UserData.payinfos.Count>0)return;
        ExternalInterface.callExtern(6, onListBack);
    }
    private void onListBack(string data) 
    {
        // A null or empty answer leaves the cache untouched and schedules loadAppPayInfoList again
        // through FrameDelayCall with 200. Because the cache stays empty, the retry's own
        // early-return check lets it call out again.
        if (data == null || data.Length == 0) {
            FrameDelayCall.Add(loadAppPayInfoList, 200,null,false,false);
            return;
        }
        Debuger.log("########pay info back##########");
        Debuger.log("shop pay info back---" + data);
        // Expects a JSON array of objects, each with ProductIdentifier, ProductID, PriceSymbol and
        // Price. The cache is cleared first, so this list replaces any earlier one and is keyed by
        // ProductIdentifier.
        ArrayList pays = MiniJSON.jsonDecode(data) as ArrayList;
        UserData.payinfos.Clear();
        for (int i = 0; i < pays.Count; i++)
        {
            Debuger.Log(MiniJSON.jsonEncode(pays[i]));
            UserData.LocalPayInfo local = new UserData.LocalPayInfo();
            local.paykey = (pays[i] as Hashtable)["ProductIdentifier"].ToString();
            local.productid = (pays[i] as Hashtable)["ProductID"].ToString();
            local.symbol= (pays[i] as Hashtable)["PriceSymbol"].ToString();
            local.price = (pays[i] as Hashtable)["Price"].ToString();
            UserData.payinfos.Add(local.paykey, local);
        }
        Debuger.Log("####nu:" + UserData.payinfos.Count);
    }


   
  


    /// <summary>
    /// Guest login identifies the player only by device data: the device ID is sent as both pid and
    /// duid, access_token is empty and platform is mobile. The answer comes back through
    /// requestSuccessed under guestHttpLoginRequestTag.
    /// </summary>
    public void guestHttpLogin()
    {
        string tempURL = Configs.HttpServerUrl + "/facebook/mobile.php?avatar=&device=" + BGTools.GetDeviceModel() + "&pid=" + BGTools.GetDeviceID() + "&duid=" + BGTools.GetDeviceID()  +
            "&mac=" + BGTools.GetMacAddress() + "&access_token=&devicetoken=" + BGTools.GetToken() + "&name=&appid=YOUR_FACEBOOK_APP_ID&gss=8&f=ios&platform=mobile";
        Debuger.Log("Guest Http Login URL:" + tempURL);

       BGHttpRequest.newRequest(this, BGHttpRequest.RequestType.TEXT, tempURL, guestHttpLoginRequestTag, 20, false, false);
    }

    /// <summary>
    /// Uses the same endpoint as the guest login, but sends the Facebook access token, an empty pid
    /// and platform set to facebook.
    /// </summary>
    public void facebookHttpLogin(string access_token)
    {
        string tempURL = Configs.HttpServerUrl + "/facebook/mobile.php?avatar=&device=" + BGTools.GetDeviceModel() + "&pid=&mac=" + BGTools.GetMacAddress() + "&access_token=" + access_token + "&duid=" + BGTools.GetDeviceID() + "&devicetoken=" + BGTools.GetToken() + "&name=&appid=YOUR_FACEBOOK_APP_ID&gss=8&f=ios&platform=facebook";
        // The token is replaced with *** before logging so it never reaches the log. An empty or
        // null token skips the Replace, which would throw on an empty or null search string.
        Debuger.Log("Guest Http Login URL:" + (string.IsNullOrEmpty(access_token) ? tempURL : tempURL.Replace(access_token, "***")));

        BGHttpRequest.newRequest(this, BGHttpRequest.RequestType.TEXT, tempURL, facebookHttpLoginRequestTag, 20, false, false);
    }

    public void getServerXML()
    {
        // Called only after analyzeLoginInfo has run in requestSuccessed, so the query uses
        // whatever UserData.param holds once the login response is parsed.
        string tempURL = Configs.HttpServerUrl +UserData.param+ "&debug=devuser";
        Debuger.Log("Get Server XML URL:" + tempURL);
        BGHttpRequest.newRequest(this, BGHttpRequest.RequestType.TEXT, tempURL, xmlHttpRequestTag, 20, false, false);
    }
    /// <summary>
    /// First pass over the server XML. It reads only room-side options such as turnPlate,
    /// quickJoin, comment, the pay offers and default_chat, and sends each item's text to the
    /// matching RoomData parser. Other keys are ignored here and handled by handleServerXML on the
    /// same string.
    /// </summary>
    public void LoginSeverXml(string inStr)
    {
        Debuger.Log("LoginSeverXml=" + inStr);
        XmlDocument xmlDoc = new XmlDocument();
        // Clearing the resolver stops the parser from fetching external DTDs or entities
        // referenced by the response.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(inStr);
        // Only item elements under /config/options are read, and each is identified by its key
        // attribute.
        XmlNodeList nodes =  xmlDoc.SelectNodes("/config/options/item");
        Hashtable configs = new Hashtable();
        foreach (XmlNode node in nodes)
        {
            string key = node.Attributes["key"].Value;
            // Each item is parsed inside its own try, so a bad value is logged as a warning and
            // the remaining items are still processed.
            try
            {
                if (key.Equals("turnPlate"))
                {
                    RoomData.analyzeturnPlateList(node.InnerText);
                }
                else if (key.Equals("viptusers"))
                {
                    RoomData.analyzeTuserData(node.InnerText);
                }
                else if(key.Equals("quickJoin"))
                {
                    RoomData.analyQuickJoin (node.InnerText);
                }else if(key.Equals("comment"))
                {
                    RoomData.analyRateComment(node.InnerText);
                }else if (key.Equals("first_pay_bonus"))
                {
                    RoomData.analyfirst_pay_bonus(node.InnerText);
                }
                else if (key.Equals("first_pay"))
                {
                    RoomData.analyfirst_pay(node.InnerText);
                }
                else if (key.Equals("second_pay"))
                {
                    RoomData.analysecond_pay(node.InnerText);
                }
                else if (key.Equals("default_chat"))
                {
                    RoomData.analyDefaultChat(node.InnerText);
                }
            }
            catch (Exception e)
            {
                Debuger.LogWarning(e.ToString());
            }

            if (!configs.ContainsKey(key))
                configs.Add(key, node.InnerText);
        }
        
    }
    /// <summary>
    /// Second pass over the same XML. It dispatches user, room, channel, chat and key settings,
    /// publishes every item's text as UserData.configs, and decodes the initdata JSON for items,
    /// rankings, timers and activities. It needs sysboard, initdata and inviteNum items, and
    /// initdata must carry props_new, worldranks and smile.
    /// </summary>
    public void handleServerXML(string inStr)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(inStr);
        XmlNodeList nodes = xmlDoc.SelectNodes("/config/options/item");
        Hashtable configs = new Hashtable();
        foreach (XmlNode node in nodes)
        {
            string key = node.Attributes["key"].Value;

            try
            {
                if (key.Equals("user"))
                {
                    // The user item feeds both the hall player object and UserData from the same
                    // JSON text.
                    HallInfo.instance.player.fromObject(MiniJSON.jsonDecode(node.InnerText));
                    UserData.analyzeUserInfo(node.InnerText);
                }
                else if (key.Equals("RoomServices"))
                {
                    RoomData.analyzeRoomServicesInfo(node.InnerText);
                }
                else if (key.Equals("Channels"))
                {
                    RoomData.analyzeChannelInfo(node.InnerText);
                }
                else if (key.Equals("ChannelsBacc"))
                {
                    RoomData.analyzeBaccChannelInfo(node.InnerText);
                }
                else if (key.Equals("ChannelsRoule"))
                {
                    RoomData.analyzeRouChannelInfo(node.InnerText);
                }
                else if (key.Equals("pkey"))
                {
                   UserData.pkey = node.InnerText;
                }else if(key.Equals("shortpkey"))
                {
                    UserData.shortpkey = node.InnerText;
                }
                else if (key.Equals("offline"))
                {
                    // Any casing of true, such as TRUE, sets offline, and every other text clears
                    // it.
                    UserData.offline = node.InnerText.ToLower().Equals("true");
                }
                else if (key.Equals("ChatServices"))
                {
                    RoomData.analyzeChatServicesInfo(node.InnerText);
                }
                else if(key.Equals("allChipAmountArr"))
                {
                    RoomData.analyzeCoinsList(node.InnerText);
                }
            }
            catch (Exception e)
            {
                Debuger.LogWarning(e.ToString());
            }
            // Only the first item for a key is stored in configs. A later duplicate is still
            // dispatched above but does not overwrite the stored text.
            if (!configs.ContainsKey(key))
                configs.Add(key, node.InnerText);
        }
        // Assigned after the loop, so UserData.configs is replaced in one step by a fully built
        // table.
        UserData.configs = configs;
        HallInfo.instance.sysboard =(string)configs["sysboard"];
        Hashtable retdata = MiniJSON.jsonDecode((string)configs["initdata"]) as Hashtable;

        Hashtable prop = retdata["props_new"] as Hashtable;
        // Only the normal group of props_new is passed to analyzeItems; other groups are not read
        // here.
        if (prop.ContainsKey("normal"))
        {
            ArrayList data = prop["normal"] as ArrayList;
            UserData.analyzeItems(data);
        }
        if (retdata.ContainsKey("amount"))
        {
            ArrayList data = retdata["amount"] as ArrayList;
            AnayAmountData(data);
        }
        if(retdata.ContainsKey("fourhour"))
        {
            HallInfo.instance.fourhour = retdata["fourhour"] as Hashtable;
        }
       
        if(retdata.ContainsKey("threehour"))
        {
            HallInfo.instance.threehour = retdata["threehour"] as Hashtable;
        }
        if(retdata.ContainsKey("systime"))
        {
            HallInfo.instance.systime = int.Parse(retdata["systime"].ToString());
        }
        if(retdata.ContainsKey("growing"))
        {
            HallInfo.instance.growing = retdata["growing"] as ArrayList;
        }
        if(retdata.ContainsKey("salary"))
        {
            HallInfo.instance.player.salayNum = int.Parse(retdata["salary"].ToString());
        }
        // worldranks must hold golds, level and myWins. wins is optional, and when it is absent
        // the previous world wins list is kept.
        Hashtable worldranks = retdata["worldranks"] as Hashtable;
        ArrayList worldGoldsRanks = worldranks["golds"] as ArrayList;
        ArrayList worldLevelRanks = worldranks["level"] as ArrayList;
        Hashtable myworldwins = worldranks["myWins"] as Hashtable;
        FPanelData.SelfWorldWinGold = Convert.ToInt64(myworldwins["changes"]);
        if (worldranks.ContainsKey("wins"))
        {
            ArrayList worldWinRanks = worldranks["wins"] as ArrayList;
            setWorldRankWin(worldWinRanks);
        }
       

        setWorldRankGolds(worldGoldsRanks);
        setWorldRankLevel(worldLevelRanks);

        if (retdata.ContainsKey("friendsranks"))
        {
            Hashtable friendrank = retdata["friendsranks"] as Hashtable;
            ArrayList friendGoldsRanks = friendrank["golds"] as ArrayList;
            ArrayList friendLevelRanks = friendrank["level"] as ArrayList;
            ArrayList friendWinsRanks = friendrank["wins"] as ArrayList;
            var myfriendwins = friendrank["myWins"] as Hashtable;
            // When friendsranks has no myWins, the world myWins table is used instead, so
            // SelfFriWinGold then equals SelfWorldWinGold.
            FPanelData.SelfFriWinGold = Convert.ToInt64((myfriendwins ?? myworldwins)["changes"]);

            setFriendRankGolds(friendGoldsRanks);
            setFriendRankLevel(friendLevelRanks);
            setFriendRankWins(friendWinsRanks);
        }

        FPanelFriendRefresh.setFriendsList();
        FPCardFriendRefresh.setCardFriendsList();

        
        // This assigns the same ArrayList reference, so SnsUserInfo and FPanelData share one world
        // gold ranking list until the next load replaces it.
        SnsUserInfo.instance.golds = FPanelData.worldRanksGolds;
		ArrayList smiles =  retdata ["smile"] as ArrayList;

        HallInfo.instance.smileArr = ObjectUtils.replaceArrayItems<SmileObj>(smiles, DataUtil.Hash("pid","pid","deadline","deadline"));

        ActivityManager.CheckForActivity(configs);
            // inviteNum must contain at least two comma-separated parts. For example, "3,10" gives
            // inviteNum ["3", "10"], and any further parts are ignored.
            string[] numbers = ((string)(configs["inviteNum"])).Split(new char[] { ','});
            inviteNum[0]= numbers[0];
            inviteNum[1] = numbers[1];
        Debuger.log("process xml success");

    }
    /// <summary>
    /// Each rank setter replaces its FPanelData list with a new one built through
    /// FriendInfo.fromObject, so entries from an earlier load are dropped.
    /// </summary>
    void setWorldRankGolds(ArrayList list)
    {
        FPanelData.worldRanksGolds = new ArrayList();
        for (int i = 0; i < list.Count; i++)
        {
            FriendInfo info = new FriendInfo();
            info.fromObject(list[i]);
            FPanelData.worldRanksGolds.Add(info);
        }
    }
    void setWorldRankLevel(ArrayList list)
    {
        FPanelData.worldRankLevel = new ArrayList();
        for (int i = 0; i < list.Count; i++)
        {
            FriendInfo info = new FriendInfo();
            info.fromObject(list[i]);
            FPanelData.worldRankLevel.Add(info);
        }
    }
    void setWorldRankWin(ArrayList list)
    {
        FPanelData.worldRankWins = new ArrayList();
        for (int i = 0; i < list.Count; i++)
        {
            FriendInfo info = new FriendInfo();
            info.fromObject(list[i]);
            FPanelData.worldRankWins.Add(info);
        }
    }
    void setFriendRankLevel(ArrayList list)
    {
        FPanelData.friendRankLevel = new ArrayList();
        for (int i = 0; i < list.Count; i++)
        {
            FriendInfo info = new FriendInfo();
            info.fromObject(list[i]);
            FPanelData.friendRankLevel.Add(info);
        }
    }
    void setFriendRankGolds(ArrayList list)
    {
        FPanelData.friendRanksGolds = new ArrayList();
        for (int i = 0; i < list.Count; i++)
        {
            FriendInfo info = new FriendInfo();
            info.fromObject(list[i]);
            FPanelData.friendRanksGolds.Add(info);
        }
    }
    void setFriendRankWins(ArrayList list)
    {
        // A missing wins list leaves the previous friendRankWins in place instead of clearing it.
        if (list == null) return;
        FPanelData.friendRankWins = new ArrayList();
        for (int i = 0; i < list.Count; i++)
        {
            FriendInfo info = new FriendInfo();
            info.fromObject(list[i]);
            FPanelData.friendRankWins.Add(info);
        }
    }
    /// <summary>
    /// Scans the amount entries and copies the amount of the entry whose pid is 39 into TcardNum.
    /// If several entries match, the last one wins; if none match, TcardNum keeps its value.
    /// </summary>
    private void AnayAmountData(ArrayList data)
    {
        for (int i=0;i<data.Count;i++)
        { 
           Hashtable item =  data[i] as Hashtable;
            int pid = Convert.ToInt32(item["pid"]);
            if(pid==39)
            {
                HallInfo.instance.player.TcardNum = Convert.ToInt32(item["amount"]);
            }
        }
    }
    /// <summary>
    /// Dispatches on the tag. Either login response is parsed and recorded with its login type
    /// before the server XML is requested, and the XML response runs through both parsers before
    /// pay info is loaded.
    /// </summary>
    void BGIRequestResult.requestSuccessed(string responeStr, int requestTag)
    {
        if (requestTag == guestHttpLoginRequestTag)
        {
            Debuger.Log("#######Guest Http Login Respone:" + responeStr);
            Debuger.log("Guest Http Login Successed!");

            UserData.analyzeLoginInfo(responeStr);
            UserData.loginType = UserData.LoginType.GUEST;
            
            getServerXML();
        }
        else if (requestTag == facebookHttpLoginRequestTag)
        {
            Debuger.Log("Facebook Http Login Respone:" + responeStr);
            Debuger.log("Facebook Http Login Successed!");

            UserData.analyzeLoginInfo(responeStr);
            UserData.loginType = UserData.LoginType.FACEBOOK;

            getServerXML();
        }
        else if (requestTag == xmlHttpRequestTag)
        {
            Debuger.Log("Get Server XML  Respone:" + responeStr);
            Debuger.log("Get Server XML Successed!");
            LoginSeverXml(responeStr);
            // handleServerXML runs second, and loadAppPayInfoList is reached only once the XML
            // request has succeeded.
            handleServerXML(responeStr);
            loadAppPayInfoList();
        }else if(requestTag == checkVerTag)
        {
            Debuger.log("check version successed");
        }
    }

    /// <summary>
    /// Failures are only logged and nothing is retried, so the login flow stops at the failed step.
    /// </summary>
    void BGIRequestResult.requestFail(int requestTag)
    {
        if (requestTag == guestHttpLoginRequestTag)
        {
            Debuger.Log("Guest Http Login Fail");
            Debuger.log("Guest Http Login Fail!");
        }
        else if (requestTag == facebookHttpLoginRequestTag)
        {
            Debuger.Log("facebook Http Login Fail");
            Debuger.log("FaceBook Login Fail!");
        }
        else if (requestTag == xmlHttpRequestTag)
        {
            Debuger.Log("Get Server XML Fail");
            Debuger.log("Get Server XML Fail!");
        }

    }

    void BGIRequestResult.requestSuccessedTexture(Texture texure, int requestTag)
    {

    }
}
