/*
 * Runs the start, login and hall scenes against one shared ServerStandIn. Start resets the engine,
 * points the HTTP config at a URL, clears the session and loads Login, whose start runs the guest
 * login. ToHall waits for the hall's room buttons. The tests then click through panels, run
 * simulated frames and check the static data the configs fill in. Dispose resets the engine after
 * every test.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cyrador.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start, login and the hall, run with the example's scenes against the servers' stand-in.</summary>
public class HallTests : IDisposable
{
    /// <summary>
    /// Static, so every test in the class uses one server, started once when the class is first
    /// used.
    /// </summary>
    static readonly ServerStandIn server = ServerStandIn.Start();

    public void Dispose() { Engine.Reset(); }

    /// <summary>Runs frames until done holds (at most 10 s).</summary>
    static void Frames(Func<bool> done)
    {
        // The loop stops on done or after 10 s. The assertion calls done again, so done is
        // evaluated once more after the loop.
        for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(5))
            Engine.Frame(1 / 30f);
        Assert.True(done());
    }

    /// <summary>
    /// Runs 30 fps frames without sleeping, so this adds simulated time only, not real time for the
    /// socket threads.
    /// </summary>
    static void Run(float seconds) { for (float t = 0; t < seconds; t += 1 / 30f) Engine.Frame(1 / 30f); }

    static GameObject Find(string path) { return GameObject.Find(path); }

    static void Click(string path) { Engine.Click(Find(path)); }

    static Transform Room(string panel, int i) { return Find("SCGUI/HallPanel/" + panel).transform.GetChild(i); }

    /// <summary>A fresh start: the Login scene with no session; its Start runs the guest login.</summary>
    static void Start(string url = null)
    {
        Engine.Reset();
        // A null url means the shared server. The failing-login test passes a port where nothing
        // listens.
        Configs.HttpServerUrl = url ?? server.HttpUrl;
        UserData.sessionKey = string.Empty;
        Scenes.Register();
        Application.LoadLevel("Login");
        // 0.07 s at 1/30 s per frame runs three frames, enough for the Login scene's start to
        // begin the guest login.
        Run(0.07f);
    }

    static void ToHall()
    {
        Start();
        // The hall counts as ready once RouRoomButtsPanel has its four room buttons.
        Frames(() => Engine.LoadedScene == "Hall" && Find("SCGUI/HallPanel/RouRoomButtsPanel") != null && Find("SCGUI/HallPanel/RouRoomButtsPanel").transform.childCount == 4);
        Run(0.1f);
    }

    [Fact]
    public void StartMakesThePersistentSocketServicesAndShowsTheLoginRunning()
    {
        Start();
        GameObject socket = Find("Socket");
        Assert.NotNull(socket.GetComponent<BlackJackSocketHandler>());
        Assert.NotNull(socket.GetComponent<BJTaskServerSocketHandler>());
        Assert.NotNull(socket.GetComponent<ChatDataHandler>());
        // There is exactly one game data handler on the Socket object.
        Assert.Single(socket.GetComponents<BlackJackGameDataSocketHandler>());
        Assert.NotNull(Find("LoginSceneManager/loadingPanel"));
    }

    [Fact]
    public void GuestLoginFillsTheDataFromTheConfigAndOpensTheHall()
    {
        ToHall();
        System.Collections.Hashtable config = UserData.configs;
        // reloadUserInfo replaces UserData.configs with a new table. The wait compares references
        // to detect the reload.
        Global.reloadUserInfo();
        Frames(() => UserData.configs != config);
        Assert.Equal(UserData.LoginType.GUEST, UserData.loginType);
        Assert.StartsWith("guest_", UserData.pkey);
        Assert.Equal(5, HallInfo.instance.roomlist.Count);
        Assert.Equal(new[] { 100, 500, 1000, 5000, 10000, 50000, 100000 }, RoomData.coinsList);
        Assert.Equal(new[] { 500, 1000, 5000, 10000 }, ((ChannelInfo)RoomData.channelsInfo[1]).coinsList);
        // The first room service's port must equal the server's table socket port, because
        // clicking a room connects there.
        Assert.Equal(server.Port("table"), ((RoomServiceInfo)RoomData.roomServices[0]).port);
        Assert.Equal("4.99", Find("SCGUI/HallPanel/TurnTable/Gift2").GetComponent<UILabel>().text);
        Assert.Contains(ExternalInterface.Calls, c => c.Key == 6);
    }

    [Fact]
    public void FacebookButtonSignsInAndItsTokenLogsIn()
    {
        Start();
        // Cancels the guest login that Start began, so the Facebook button's login is the one that
        // opens the hall.
        Click("LoginSceneManager/loadingPanel/LoginCancel");
        Frames(() => UserData.configs.Count > 0);
        Click("Panel/FacebookButton");
        Frames(() => Engine.LoadedScene == "Hall" && Find("SCGUI/HallPanel/getMoney") != null);
        Run(0.1f);
        Assert.Equal(UserData.LoginType.FACEBOOK, UserData.loginType);
        Assert.Equal("fb_facebook-localuser", HallInfo.instance.player.nickname);
        Assert.Null(Find("SCGUI/HallPanel/NewAccountButton"));
    }

    [Fact]
    public void AccountFormOpensOnItsLoginViewAndTheHallButtonOnItsRegisterView()
    {
        Start();
        Click("LoginSceneManager/loadingPanel/LoginCancel");
        // The guest button keeps the Login scene and opens the account form on its login view
        // only.
        Click("Panel/GuestButton");
        Run(1f);
        Assert.Equal("Login", Engine.LoadedScene);
        Assert.NotNull(Find("Panel/CyradorRegLoginPanel/loginForm"));
        Assert.Null(Find("Panel/CyradorRegLoginPanel/registerForm"));

        Application.LoadLevel("Login");
        // Loading Login again with the guest session reaches the hall, whose NewAccountButton
        // opens the form on its register view.
        Frames(() => Find("SCGUI/HallPanel/NewAccountButton") != null);
        Click("SCGUI/HallPanel/NewAccountButton");
        Assert.NotNull(Find("Canvas/CyradorRegLoginPanel(Clone)/registerForm"));
        Assert.Null(Find("Canvas/CyradorRegLoginPanel(Clone)/loginForm"));
    }

    [Fact]
    public void LoginNoticeClosesHelpPanelTogglesAndProducerPanelSlidesUp()
    {
        Start();
        Click("LoginSceneManager/loadingPanel/LoginCancel");
        Click("Panel/LoginNotice/sure");
        Click("Panel/HelpButton");
        Click("Panel/Producer");
        Run(1.1f);
        Assert.Null(Find("Panel/LoginNotice"));
        Assert.NotNull(Find("Panel/helppanel(Clone)"));
        // Checks that the Producer panel has slid up to y = -110, with a tolerance of one decimal
        // place.
        Assert.Equal(-110f, Find("Panel/Producer").transform.localPosition.y, 1);
        Assert.Equal("Ver " + Application.version, Find("Panel/Version").GetComponent<UILabel>().text);
        Click("Panel/HelpButton");
        Run(0.1f);
        Assert.Null(Find("Panel/helppanel(Clone)"));
    }

    [Fact]
    public void RoomButtonShowsItsLimitsAndItsClickEntersTheTableAndConnects()
    {
        ToHall();
        Transform room = Room("BJRoomButtsPanel", 1);
        // The limits use thousands separators and a K suffix, for example 1,000~50K.
        Assert.Equal("<color=#ffba00>player</color> 1,000~50K", room.Find("enterCondition").GetComponent<Text>().text);
        Assert.Equal("<color=#ffba00>banker</color> 500K", room.Find("bankerLimit").GetComponent<Text>().text);

        Engine.Click(room.Find("buttEvent").gameObject);
        // The wait ends only once loadScene is loaded and the table push returns 1.
        Frames(() => Engine.LoadedScene == "loadScene" && server.Push("table", "0", "{}") == 1);
        Assert.Equal(HallInfo.instance.roomlist[1].id, HallInfo.instance.currentRoomInfo.id);
        // Entering room 1 sets both the current room and the current channel's roomID.
        Assert.Equal("2", RoomData.currentChannelInfo.roomID);
    }

    [Fact]
    public void RedPacketCountsDownThenItsClaimAddsTheChipsAndListsTheWinners()
    {
        ToHall();
        string packet = "SCGUI/HallPanel/ActiveButtPanel/redPackInfo/";
        // First the countdown falls under ten seconds, then the tips text turns to active_redpack.
        Frames(() => Find(packet + "redPackTime").GetComponent<Text>().text.StartsWith("00:00:0"));
        Frames(() => Find(packet + "redpackTimeTips").GetComponent<Text>().text == "active_redpack");
        // Asked again a minute after the opening, not yet claimed: the claim stays offered.
        HallRedPackInfo info = Find(packet.TrimEnd('/')).GetComponent<HallRedPackInfo>();
        // Moves the clock a minute past the opening and sets a marker text, so the wait below sees
        // when RequireRedPackTimeUrl's reply rewrites the tips.
        HallInfo.instance.systime += 60;
        info.redpackTimeTips.text = "asked";
        info.RequireRedPackTimeUrl();
        Frames(() => info.redpackTimeTips.text != "asked");
        Assert.Equal("active_redpack", info.redpackTimeTips.text);
        Assert.True(info.hotImage.enabled);
        long golds = HallInfo.instance.player.golds;
        Click(packet + "receiveButt");
        Frames(() => Find("SCGUI/FPAlertDialog(Clone)") != null);
        // The claim adds 1000 chips.
        Assert.Equal(golds + 1000, HallInfo.instance.player.golds);
        Assert.Equal("Lucky Sevenemail_receive", Find(packet + "grid/redbagRecodeItem(Clone)/nameTxt").GetComponent<Text>().text);
    }

    [Fact]
    public void NoticeBoardShowsTheHighestLevelWaitingNext()
    {
        ToHall();
        GameNotificationBoard.showBoard("first", GameNotificationBoard.MessageLevel.Normal_level);
        GameNotificationBoard.showBoard("normal", GameNotificationBoard.MessageLevel.Normal_level);
        // The highest-level notice moves ahead of the earlier normal one, but the notice already
        // showing is not interrupted.
        GameNotificationBoard.showBoard("urgent", GameNotificationBoard.MessageLevel.Highest_level);
        Text text = Find("SCGUI/GameNotificationBoard(Clone)/textBox/textLabel").GetComponent<Text>();
        Assert.Equal("first", text.text);
        Frames(() => text.text != "first");
        Assert.Equal("urgent", text.text);
        Frames(() => text.text == "normal");
        // A notice that comes while the emptied board fades out keeps the board until it has scrolled.
        Frames(() => text.text == "");
        GameNotificationBoard.showBoard("late notice", GameNotificationBoard.MessageLevel.Normal_level);
        Run(1.1f);
        Assert.True(text && text.text == "late notice");
    }

    [Fact]
    public void HallButtonsOpenThePropsPanelTheActivityPageAndDropTheTurntableChip()
    {
        ToHall();
        Click("SCGUI/HallPanel/PropButton");
        Click("SCGUI/HallPanel/ActivityButton");
        Click("SCGUI/HallPanel/TurnTable/Chip");
        Run(0.5f);
        Assert.NotNull(Find("Panel/PropsPrefab"));
        Assert.Equal(server.HttpUrl + "/mobile/html5/index.php?sk=" + UserData.sessionKey, pt.easyads.AppCenter.Shown.Last());
        Assert.InRange(Find("SCGUI/HallPanel/TurnTable/Chip").transform.localPosition.y, -9f, -6f);
        Assert.Equal(64f, Find("SCGUI/HallPanel/panel/topbar(Clone)").transform.localPosition.y);
    }

    [Fact]
    public void FailedLoginRequestLeavesTheLoginRunningUntilCancelled()
    {
        // Binding port 0 gets a free port, and stopping the listener leaves nothing listening
        // there, so the login request fails.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Start("http://127.0.0.1:" + port);
        Run(2f);
        Assert.Equal("Login", Engine.LoadedScene);
        Assert.Empty(UserData.configs);
        Click("LoginSceneManager/loadingPanel/LoginCancel");
        // Cancelling removes the loading panel even though the login failed.
        Assert.Null(Find("LoginSceneManager/loadingPanel"));
    }

    [Fact]
    public void ConfigWithoutInitdataStopsAfterTheItemsAreRead()
    {
        string xml = "<config><options><item key=\"pkey\">pk-7</item><item key=\"allChipAmountArr\">[5,10]</item></options></config>";
        // The two option items are stored before handleServerXML throws on the missing initdata.
        Assert.Throws<NullReferenceException>(() => WebLoginManager.instance.handleServerXML(xml));
        Assert.Equal("pk-7", UserData.pkey);
        Assert.Equal(new[] { 5, 10 }, RoomData.coinsList);
        Assert.Equal(2, UserData.configs.Count);
    }

    [Fact]
    public void RoomThePlayerCannotAffordShowsTheAlertAndStaysInTheHall()
    {
        ToHall();
        // Room 2's entry condition is above the player's chips, so the click shows an alert and
        // leaves both the scene and currentRoomInfo unchanged.
        Engine.Click(Room("BJRoomButtsPanel", 2).Find("buttEvent").gameObject);
        Run(0.5f);
        Assert.NotNull(Find("SCGUI/FPAlertDialog(Clone)"));
        Assert.Equal("Hall", Engine.LoadedScene);
        Assert.NotSame(HallInfo.instance.roomlist[2], HallInfo.instance.currentRoomInfo);
    }
}
