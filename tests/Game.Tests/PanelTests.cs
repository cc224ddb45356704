/*
 * Drives the hall's personal panel through Engine frames against one ServerStandIn shared by the
 * whole class, and checks widget texts, the player's golds and alert boxes. Hall resets the engine
 * and points Configs at the server. It then loads Login, waits until the chosen login reaches Hall
 * with six items, and may open the panel, so every test starts from a fresh scene. Frames paces
 * frames by real time and fails when its condition is still false after 10 s. Run advances fixed
 * 1/30 s steps for animations, and Dialog reads an alert's text and dismisses it.
 */
using System;
using System.Collections;
using System.Threading;
using Cyrador.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// In the hall: the card from a chat line, the bank, VIP and statistics screens and the
/// personal panel's widgets, with the example's scenes against the servers' stand-in.
/// </summary>
public class PanelTests : IDisposable
{
    /// <summary>
    /// Path prefix of the panel's Base page; the bank, vip and statistics widgets are all looked up
    /// beneath it.
    /// </summary>
    const string Base = "SCGUI/FPanel/Base/";
    /// <summary>
    /// Static, so one server answers every test of the class; each Hall call copies its URL into
    /// Configs again.
    /// </summary>
    static readonly ServerStandIn server = ServerStandIn.Start();

    /// <summary>
    /// xUnit calls Dispose after each test, even a failed one, so no scene or singleton carries
    /// over to the next Hall.
    /// </summary>
    public void Dispose() { Engine.Reset(); }

    /// <summary>
    /// Runs frames until done holds (at most 10 s), the game's clock no faster than the real one: the
    /// bank's loading overlay gives up on its request after 10 s of game time.
    /// </summary>
    static void Frames(Func<bool> done)
    {
        // Measures the real time spent since the previous frame so that each frame's delta follows
        // the wall clock.
        var clock = System.Diagnostics.Stopwatch.StartNew();
        // Stops when done holds or after 10 s of wall clock; the 2 ms sleep gives the server's
        // threads time to answer between frames.
        for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(2))
        {
            // The delta is the real time elapsed, capped at 1/30 s: a slow 0.1 s frame still
            // advances only 0.033 s. Game time therefore never runs ahead of real time, and the
            // overlay's 10 s timeout cannot fire inside this 10 s wait.
            Engine.Frame(Math.Min(1 / 30f, (float)clock.Elapsed.TotalSeconds));
            clock.Restart();
        }
        // Checks again after the loop, so a timeout fails the test instead of letting it continue
        // on a scene that never got ready.
        Assert.True(done());
    }

    /// <summary>
    /// Fixed steps that ignore wall time. Run(0.1f) makes frames while t stays below 0.1, about
    /// three, which is enough for short animations but gives server threads almost no time.
    /// </summary>
    static void Run(float seconds) { for (float t = 0; t < seconds; t += 1 / 30f) Engine.Frame(1 / 30f); }

    static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        // Passing the path as the message makes the failure name the missing object.
        Assert.True(go != null, path);
        Engine.Click(go);
    }

    /// <summary>
    /// Throws if the object or its Text component is missing, so callers that wait for a widget
    /// check Find first.
    /// </summary>
    static string Text(string path) { return GameObject.Find(path).GetComponent<Text>().text; }

    static string Lang(string key) { return Localization.instance.Get(key); }

    /// <summary>The hall after a guest (or Facebook) login; open also opens the personal panel.</summary>
    static void Hall(bool open = true, bool facebook = false)
    {
        // Reset comes before anything else: the previous scene and static singletons would
        // otherwise still answer Find and instance lookups.
        Engine.Reset();
        Configs.HttpServerUrl = server.HttpUrl;
        // Ends in "id=" so the caller only appends a user id.
        Configs.HttpServerAvatarUrl = server.HttpUrl + "/main/avataragent.php?id=";
        UserData.sessionKey = string.Empty;
        // Scenes must be registered before LoadLevel so that the "Login" name resolves.
        Scenes.Register();
        Application.LoadLevel("Login");
        // A few frames let the login scene start before anything is clicked.
        Run(0.07f);
        if (facebook)
        {
            // Cancels the loading panel's own login, then waits for the configs before clicking
            // the other login's button.
            Click("LoginSceneManager/loadingPanel/LoginCancel");
            Frames(() => UserData.configs.Count > 0);
            Click("Panel/FacebookButton");
        }
        // All three conditions must hold: the Hall scene is loaded, the six items have arrived,
        // and the username prefix matches the login that was chosen.
        Frames(() => Engine.LoadedScene == "Hall" && UserData.itemsArrayList.Count == 6 && UserData.username.StartsWith(facebook ? "fb_" : "guest_"));
        // A few frames for the hall's start-up before the panel button is clicked.
        Run(0.1f);
        if (open)
            Click("SCGUI/HallPanel/FPanelButt");
    }

    /// <summary>Answers the box's text and closes it.</summary>
    static string Dialog()
    {
        // A GameObject converts to bool, so the wait ends once the alert box exists.
        Frames(() => GameObject.Find("SCGUI/FPAlertDialog(Clone)"));
        string text = Text("SCGUI/FPAlertDialog(Clone)/Text");
        // Ok removes the box, and the short run lets it leave the scene before the next step looks
        // for a new one.
        Click("SCGUI/FPAlertDialog(Clone)/OkButt");
        Run(0.05f);
        return text;
    }

    static void Bank(string amount, string butt)
    {
        // Writing the field's text directly skips typing events; the bank button reads this text
        // when it is clicked.
        GameObject.Find(Base + "bankInfo/inputChip").GetComponent<InputField>().text = amount;
        Click(Base + "bankInfo/" + butt);
    }

    [Fact]
    public void CardFromAChatLineInTheHallShowsTheProfileWithoutGiftOrKick()
    {
        // The panel stays closed because the card is opened from the chat line instead.
        Hall(false);
        FloatChatLine line = Engine.Root("Canvas/chatline").GetComponent<FloatChatLine>();
        // A type 1 chat message from user id 1002; the Hashtable carries the fields the line
        // reads.
        line.setText(new NChatMsg(new Hashtable { { "type", 1 }, { "fromid", 1002 }, { "fromname", "anna" }, { "fromnick", "Anna" }, { "msg", "hi" } }));
        Run(0.05f);
        Engine.Click(line.clickButt.gameObject);
        // Checks that the card exists before reading its label, because Text would throw while the
        // card is still loading.
        Frames(() => GameObject.Find("Canvas/BJpersionalInfoPanel(Clone)/nameLabel") && Text("Canvas/BJpersionalInfoPanel(Clone)/nameLabel") == "Anna");
        // Engine.Errors collects exceptions thrown by frame code; the card must open in the hall
        // without any null reference.
        Assert.DoesNotContain(Engine.Errors, e => e is NullReferenceException);
        Assert.Null(GameObject.Find("Canvas/BJpersionalInfoPanel(Clone)/openGiftButt"));
        Assert.Null(GameObject.Find("Canvas/BJpersionalInfoPanel(Clone)/dismissButt"));
        Assert.Equal("LV:12", Text("Canvas/BJpersionalInfoPanel(Clone)/levelvalue"));
        // No table socket in the hall: the request goes over HTTP alone and the card closes.
        Click("Canvas/BJpersionalInfoPanel(Clone)/addFriendButt");
        // The card's closing is seen as levelvalue vanishing from the scene.
        Frames(() => !GameObject.Find("Canvas/BJpersionalInfoPanel(Clone)/levelvalue"));
        Assert.DoesNotContain(Engine.Errors, e => e is NullReferenceException);
    }

    [Fact]
    public void BankShowsBalanceAndRecordsAndADepositOrWithdrawalUpdatesThemAndTheGolds()
    {
        Hall();
        // Bank info arrives over HTTP; the wait ends when the balance is shown with thousands
        // separators.
        Frames(() => Text(Base + "bankInfo/bankerChip") == "50,000");
        Assert.Equal("50,000", Text(Base + "bankTxt"));
        // The server returns one record at first; the deposit below adds a second.
        Assert.Single(GameObject.Find(Base + "bankInfo/recordParent").GetComponentsInChildren<BankRecordInfo>());
        Bank("5000", "InButt");
        Frames(() => Text(Base + "bankInfo/bankerChip") == "55,000");
        // 100,000 golds minus the 5,000 deposited gives 95,000, while the bank goes from 50,000 to
        // 55,000.
        Assert.Equal(95000, HallInfo.instance.player.golds);
        Assert.Equal("95,000", Text(Base + "goldsTxt"));
        Assert.Equal("55,000", Text(Base + "bankTxt"));
        Assert.Equal(2, GameObject.Find(Base + "bankInfo/recordParent").GetComponentsInChildren<BankRecordInfo>().Length);
        Bank("20000", "OutButt");
        // Withdrawing 20,000 leaves 55,000 − 20,000 = 30,000 in the bank and gives 95,000 + 20,000
        // = 120,000 golds.
        Frames(() => Text(Base + "bankInfo/bankerChip") == "30,000");
        Assert.Equal("120,000", Text(Base + "goldsTxt"));
        // Record index 1 is the withdrawal, labelled with the localized bank_get text.
        Assert.Equal(Lang("bank_get"), GameObject.Find(Base + "bankInfo/recordParent").GetComponentsInChildren<BankRecordInfo>()[1].typeTxt.text);
    }

    [Fact]
    public void BankRefusesAWrongNumberNoNumberAndMoreThanThereIs()
    {
        Hall();
        Frames(() => Text(Base + "bankInfo/bankerChip") == "50,000");
        // Each refusal shows a box and changes nothing, as the balances and the kept input text at
        // the end show.
        Bank("12a", "OutButt");
        Assert.Equal(Lang("input_integer"), Dialog());
        Bank("", "InButt");
        Assert.Equal(Lang("input_null"), Dialog());
        // 200,000 is more than the 100,000 golds held.
        Bank("200000", "InButt");
        Assert.Equal("You have only 100,000 chips", Dialog());
        // 60,000 is more than the 50,000 in the bank.
        Bank("60000", "OutButt");
        Assert.Equal("The bank holds only 50,000 chips", Dialog());
        Assert.Equal("50,000", Text(Base + "bankInfo/bankerChip"));
        Assert.Equal("60000", GameObject.Find(Base + "bankInfo/inputChip").GetComponent<InputField>().text);
        Assert.Equal(100000, HallInfo.instance.player.golds);
    }

    [Fact]
    public void FailedBankAndRebateRepliesTakeTheLoadingOverlayDown()
    {
        // Uses the other login and keeps the panel closed, so the URL can change before the panel
        // makes its requests.
        Hall(false, true);
        // The listener takes a free loopback port and stops when the using block ends, so the port
        // it names then refuses connections.
        using (var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0))
        {
            closed.Start();
            // Only HttpServerUrl points at the closed port; every later HTTP request fails to
            // connect.
            Configs.HttpServerUrl = "http://127.0.0.1:" + ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
        }
        Click("SCGUI/HallPanel/FPanelButt");
        Run(0.05f);
        // The rebate claim shows its own overlay at once, before its request has failed.
        Click(Base + "vipInfo/receiveButt");
        Assert.NotNull(GameObject.Find(Base + "vipInfo/FPLoading(Clone)"));
        // Game time never runs ahead of real time here, so the overlays' 10 s timeout cannot be
        // what removes them; the failed replies must do it.
        Frames(() => !GameObject.Find(Base + "bankInfo/FPLoading(Clone)") && !GameObject.Find(Base + "vipInfo/FPLoading(Clone)"));
        // After the failed load the bank shows no Panel.
        Assert.Null(GameObject.Find(Base + "bankInfo/Panel"));
    }

    [Fact]
    public void VipScreenSwitchesTabsAndAVipClaimsTheRebateWhileOthersAreTold()
    {
        // This login's account is a VIP with a rebate of 2,500, and the panel opens on the VIP
        // screen.
        Hall(true, true);
        Run(0.05f);
        Assert.Equal("2,500", Text(Base + "vipInfo/rebitChipNum"));
        Click(Base + "vipInfo/seniorVipButt");
        Assert.NotNull(GameObject.Find(Base + "vipInfo/seniorPage/grid/SeniorVipTipText"));
        // Switching to the senior tab removes the vip page.
        Assert.Null(GameObject.Find(Base + "vipInfo/vipPage"));
        Click(Base + "vipInfo/receiveButt");
        Frames(() => GameObject.Find("SCGUI/FPAlertDialog(Clone)"));
        // 100,000 + the 2,500 rebate = 102,500 golds.
        Assert.Equal(102500, HallInfo.instance.player.golds);
        Assert.Equal(string.Format(Lang("rebate_success"), 2500), Dialog());

        // Setting vip to 0 on the local player makes the next claim show the vipRebate notice
        // instead.
        HallInfo.instance.player.vip = 0;
        Click(Base + "vipInfo/receiveButt");
        Assert.Equal(Lang("vipRebate"), Dialog());
    }

    [Fact]
    public void StatisticsTabsShowRoundsWinsRatioAndTopValuesOfEachGame()
    {
        Hall();
        // Statistics arrive over HTTP; the wait ends once the player's record for this game is
        // present.
        Frames(() => FpBase_playInfo.intance.BjPlayer != null);
        Click(Base + "playInfo/bjButt");
        // 3 wins in 8 rounds is 37.5%, shown rounded as 38%.
        Assert.Equal(new[] { "8", "3", "38%", "2", "1000" }, new[] { Text(Base + "playInfo/playRoundNum"), Text(Base + "playInfo/winNum"), Text(Base + "playInfo/winRatioNum"), Text(Base + "playInfo/bankerTimeNum"), Text(Base + "playInfo/toplottoNum") });
        Assert.Equal(Lang("topLotto"), Text(Base + "playInfo/toplottoTxt"));
        Click(Base + "playInfo/baccButt");
        // The second tab hides bankTimeTxt and dims the first tab's button to alpha 100/255,
        // compared to three decimals.
        Assert.Equal("50%", Text(Base + "playInfo/winRatioNum"));
        Assert.Null(GameObject.Find(Base + "playInfo/bankTimeTxt"));
        Assert.Equal(100 / 255f, GameObject.Find(Base + "playInfo/bjButt").GetComponent<Image>().color.a, 3);
        Click(Base + "playInfo/rouButt");
        // The third tab shows a ratio of 0% and labels its top value with topjackpot.
        Assert.Equal("0%", Text(Base + "playInfo/winRatioNum"));
        Assert.Equal(Lang("topjackpot"), Text(Base + "playInfo/toplottoTxt"));
    }

    [Fact]
    public void PolishCardRewardFriendTabsAndLeftTabs()
    {
        Hall();
        Click("SCGUI/FPanel/Prop/polishButt");
        // The polish card opens with a delay, so the test waits for its button.
        Frames(() => GameObject.Find("SCGUI/FPanel/Prop/PolishCard/butt"));
        Click("SCGUI/FPanel/Prop/PolishCard/butt");
        Run(0.05f);
        // Clicking its button removes the polish card.
        Assert.Null(GameObject.Find("SCGUI/FPanel/Prop/PolishCard"));

        const string friend = "SCGUI/FPanel/Friend/";
        Assert.NotNull(GameObject.Find(friend + "DragPanel"));
        // The friend page starts on DragPanel; DragPanel1 exists only after topTab is clicked.
        Assert.Null(GameObject.Find(friend + "DragPanel1"));
        Click(friend + "topTab");
        // 0.4 s lets the checkmark's move finish before its position is read.
        Run(0.4f);
        Assert.Equal(new Vector3(356, 192, -1), GameObject.Find(friend + "checkmark").transform.localPosition);
        Assert.Equal(Lang("BlackjackIntroduce"), GameObject.Find(friend + "DragPanel1/Introduction1").GetComponent<UILabel>().text);
        Click(friend + "friendTab");
        Assert.NotNull(GameObject.Find(friend + "DragPanel"));

        FPanelLeftDriver basic = GameObject.Find("SCGUI/FPanel/Left/BaseTab").GetComponent<FPanelLeftDriver>(), prop = GameObject.Find("SCGUI/FPanel/Left/PropTab").GetComponent<FPanelLeftDriver>();
        Click("SCGUI/FPanel/Left/PropTab");
        // CurrentOne becomes the driver of the tab that was clicked.
        Assert.Same(prop, prop.fPanelLeft.CurrentOne);
        // Both drivers animate the same target, so switching tabs moves one shared object.
        Assert.Same(basic.uiAnimal[0].target, prop.uiAnimal[1].target);
        Click("SCGUI/FPanel/FPanel_close_bt");
        // The close button removes the whole panel.
        Assert.Null(GameObject.Find("SCGUI/FPanel"));
    }
}
