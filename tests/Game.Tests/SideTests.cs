/*
 * Exercises the table's side features against a ServerStandIn that Enter starts for each test:
 * emotes, gifts, kicks, the banker, the jackpot, the special rooms, the gift box, offers, the
 * toolbar and result codes. Enter may first copy the rules folder with one file rewritten. It then
 * queues every non-ping command the client sends on the table socket, loads the scene, and waits
 * for the local player and its connect command. Tests click widgets, read commands back with
 * Command, push server frames with Push and wait with Run. The constructor roots the engine at the
 * repository and selects English texts so the asserted strings match; Dispose undoes both and
 * stops the server.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using Cyrador.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The table's side paths as the example enters them, against the servers' stand-in
/// (or a copy of its rules with one file changed), with the English texts loaded.
/// </summary>
public class SideTests : IDisposable
{
    /// <summary>
    /// Emo ends in a slash so child paths can be appended; TrimEnd('/') gives the emote panel
    /// itself.
    /// </summary>
    const string Panel = "Canvas/GamePanel/", Emo = Panel + "Toolbar/emoMangerPanel/", Card = "Canvas/BJpersionalInfoPanel(Clone)/";
    /// <summary>
    /// Five folders above the output folder, where stubs/Server is found.
    /// </summary>
    static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
    /// <summary>
    /// Written by the server's thread and drained by the test thread, hence a concurrent queue.
    /// </summary>
    readonly ConcurrentQueue<string> sent = new ConcurrentQueue<string>();
    /// <summary>
    /// Set only by Enter, and Dispose stops it, so every test must call Enter.
    /// </summary>
    ServerStandIn server;

    public SideTests()
    {
        Engine.Reset();
        Engine.RootFolder = Root;
        // Texts are chosen from this pref, so it must be set before any scene loads.
        PlayerPrefs.SetString("Language", "en_US");
        // The friend names are static and outlive tests; clearing them keeps the friend test's
        // wait from passing at once.
        FPanelData.myFriendNames.Clear();
    }

    public void Dispose()
    {
        Engine.Reset();
        // Restores the default root for the other test classes.
        Engine.RootFolder = ".";
        server.Dispose();
    }

    /// <summary>Logs in and enters the scene's table; edit, when given, changes that rules file first.</summary>
    void Enter(string scene = "Table", string file = null, Func<string, string> edit = null)
    {
        // Unless an edit is given, the repository's rules folder is served as it is.
        string rules = Path.Combine(Root, "stubs/Server");
        if (edit != null)
        {
            // The copy stays (a server thread may still read it); the next one overwrites it.
            string copy = Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "rules")).FullName;
            // Overwrites any earlier copy file by file.
            foreach (string f in Directory.GetFiles(rules)) File.Copy(f, Path.Combine(copy, Path.GetFileName(f)), true);
            // The edited file is rebuilt from the repository's original, never from an earlier
            // copy, so edits from different tests never add up.
            File.WriteAllText(Path.Combine(copy, file), edit(File.ReadAllText(Path.Combine(rules, file))));
            rules = copy;
        }
        // A new server for each test, serving the chosen rules folder.
        server = ServerStandIn.Start(rules);
        // Pings are dropped so that Command returns only the commands a test causes.
        server.Received += (socket, command) => { if (socket == "table" && !command.StartsWith("01PING")) sent.Enqueue(command); };
        Configs.HttpServerUrl = server.HttpUrl;
        Scenes.Register();
        Application.LoadLevel(scene);
        // If the local player never appears, the loop just ends after 10 s and the next assertion
        // fails.
        Run(() => BJPlayerManager.instance && BJPlayerManager.instance.getPlayer(UserData.username) != null);
        // The first table command must be the connect.
        Assert.StartsWith("01CONN", Command());
        // Lets the scene's entry animations finish before any clicks.
        Run(0.6f);
    }

    static void Run(Func<bool> done)
    {
        // Fixed 0.02 s frames, with no assertion after the wait; callers check the outcome
        // themselves.
        for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(2))
            Engine.Frame(0.02f);
    }

    static void Run(float seconds)
    {
        // The 1 ms sleep gives the server's threads a chance to run between frames.
        for (float t = 0; t < seconds; t += 0.02f, Thread.Sleep(1))
            Engine.Frame(0.02f);
    }

    string Command()
    {
        string command = null;
        // The dequeue is the wait's condition, so this returns the oldest command, or null when
        // none comes within 10 s.
        Run(() => sent.TryDequeue(out command));
        return command;
    }

    /// <summary>Sends a frame of the server and runs frames until done holds.</summary>
    void Push(int head, string json, Func<bool> done)
    {
        // The frame's head number goes to the server as text.
        server.Push("table", head.ToString(), json);
        Run(done);
    }

    static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        Assert.True(go != null, path);
        Engine.Click(go);
    }

    static string Text(string path) { return GameObject.Find(path).GetComponent<Text>().text; }

    /// <summary>The text of the message board shown last.</summary>
    static string Board()
    {
        string text = null;
        // Later boards are later children of Canvas, so the last match is the newest board; null
        // when none is shown.
        foreach (Transform t in GameObject.Find("Canvas").transform)
            if (t.name == "GameIPHONEMessageShowBoard(Clone)") text = t.Find("Text").GetComponent<Text>().text;
        return text;
    }

    static BJGamePlayer Seat(int pos)
    {
        // seatList holds the seat objects by number; a destroyed or empty entry converts to false
        // and gives null.
        GameObject seat = (GameObject)BJPlayerManager.instance.seatList[pos];
        return seat ? seat.GetComponent<BJGamePlayer>() : null;
    }

    void SitAt(int pos)
    {
        // Sit buttons are named by seat number, and each click must send 05SITD with that number.
        Click(Panel + "sitParent/BJGameSitButt_" + pos + "(Clone)");
        Assert.Equal("05SITD" + pos, Command());
        // Waits until the seat is taken and the local player can bet.
        Run(() => Seat(pos) && BJGameSelfManager.instance.Self_WaitBet);
    }

    void OpenEmotes()
    {
        // Opens the emote panel; 0.6 s lets it slide in fully.
        Click(Panel + "Toolbar/SendExpressButt");
        Run(0.6f);
    }

    [Fact]
    public void AnOwnedEmoteIsSentAndPlaysOnTheSeatAnUnownedOneShowsItsTipAndOthersPlayOnTheirs()
    {
        Enter();
        SitAt(3);
        OpenEmotes();
        // y of 0 means the panel has reached its open position.
        Assert.Equal(0, GameObject.Find(Emo.TrimEnd('/')).transform.localPosition.y);
        // Tab 3's pack is not owned: its emote shows the tip box and sends nothing, so the next
        // queued command comes from the owned emote below.
        Click(Emo + "EmoButt_3");
        Click(Emo + "EmoScroll_3/EmoGrid/xuanWuEmoButt_2(Clone)");
        Assert.Equal("This emote pack is not yours yet.", Text("Canvas/FPAlertDialog(Clone)/Text"));
        Click(Emo + "EmoButt_1");
        Click(Emo + "EmoScroll_1/EmoGrid/normEmoButt_5(Clone)");
        Assert.Equal("05SMIL050", Command());
        Run(() => GameObject.Find(Panel + "BJNewEmoObJ_5(Clone)") != null);
        // The emote plays at seat 3's position.
        Assert.Equal(new Vector3(-35, -185, 0), GameObject.Find(Panel + "BJNewEmoObJ_5(Clone)").transform.localPosition);

        // Another's emote replaces it and plays its whole time, though the first one's timer ends sooner.
        Run(0.6f);
        // Another player's emote at seat 2; the wait ends once it appears.
        Push(BlackJackGameDataSocketHandler.SOCIAL_EMO, "{\"nState\":0,\"username\":\"anna\",\"nSeat\":2,\"nSmillieType\":0,\"nSmillieID\":7}", () => GameObject.Find(Panel + "BJNewEmoObJ_7(Clone)") != null);
        Assert.Null(GameObject.Find(Panel + "BJNewEmoObJ_5(Clone)"));
        Assert.Equal(new Vector3(220, -130, 0), GameObject.Find(Panel + "BJNewEmoObJ_7(Clone)").transform.localPosition);
        // After 0.9 s the seat 2 emote is still playing although the first one's timer would have
        // ended; 0.6 s later it is gone.
        Run(0.9f);
        Assert.NotNull(GameObject.Find(Panel + "BJNewEmoObJ_7(Clone)"));
        Run(0.6f);
        Assert.Null(GameObject.Find(Panel + "BJNewEmoObJ_7(Clone)"));
    }

    [Fact]
    public void AnEmoteWhileStandingIsNotSentAndSaysToSitDown()
    {
        Enter();
        OpenEmotes();
        // Clicked without sitting down, so the emote must be refused.
        Click(Emo + "EmoScroll_1/EmoGrid/normEmoButt_1(Clone)");
        Run(0.6f);
        // A board asks the player to sit, the panel closes, and the queue stays empty.
        Assert.Equal("Sit down to send an emote.", Board());
        Assert.Null(GameObject.Find(Emo.TrimEnd('/')));
        Assert.True(sent.IsEmpty);
    }

    [Fact]
    public void AGiftFromTheCardChargesTheGiverAndPlaysTheItemWithItsSoundAndAFriendRequestIsAnswered()
    {
        Enter();
        SitAt(3);
        // The player object at seat 2 opens that player's card.
        Click(Panel + "PlayerParent/BJGamePlayerprefab2");
        Run(0.4f);
        // Gift 3 costs 500, as shown on the card.
        Assert.Equal("500", Text(Card + "openGiftButt/normGiftParent/gift_3/textValue"));
        Click(Card + "openGiftButt/normGiftParent/gift_3");
        Assert.Equal("02PROP3|anna", Command());
        Run(() => GameObject.Find(Panel + "normProp_3(Clone)") != null);
        // 100,000 − 500 for the gift = 99,500.
        Assert.Equal("99,500", Seat(3).head.goldText.text);
        Run(1f);
        // After 1 s the gift's sound is the last clip played on the second AudioSource.
        Assert.Equal("vip_2", GameObject.Find("SoundsManager").GetComponents<AudioSource>()[1].lastPlayed.name);

        Click(Panel + "PlayerParent/BJGamePlayerprefab2");
        Run(0.4f);
        Click(Card + "addFriendButt");
        Assert.Equal("02FRIDanna", Command());
        // Waits for the friend's name to be added to the list.
        Run(() => FPanelData.isMyFriend("anna"));
        Assert.Equal("You are now friends with anna", Board());
    }

    [Fact]
    public void AGiftTheServerRefusesCostsTheGiverNothing()
    {
        // A copy of table.rules without its lines starting with 02PROP, so the server has no
        // answer for a gift.
        Enter("Table", "table.rules", rules => string.Join("\n", Array.FindAll(rules.Split('\n'), l => !l.StartsWith("02PROP"))));
        // A player list giving the standing local user (nPos −1) 300 coins, so any charge for the
        // gift would show.
        Push(BlackJackGameDataSocketHandler.ROOM_PLAYERS_LIST, "[{\"username\":\"" + UserData.username + "\",\"nCoins\":300,\"nuid\":1001,\"nickname\":\"me\",\"nPos\":-1,\"nVip\":0}]", () => HallInfo.instance.player.golds == 300);
        SitAt(3);
        Click(Panel + "PlayerParent/BJGamePlayerprefab2");
        Run(0.4f);
        Click(Card + "openGiftButt/normGiftParent/gift_3");
        Assert.Equal("02PROP3|anna", Command());
        Run(0.5f);
        // The balance is still 300 after 0.5 s and no gift object was made.
        Assert.Equal("300", Seat(3).head.goldText.text);
        Assert.Null(GameObject.Find(Panel + "normProp_3(Clone)"));
    }

    [Fact]
    public void AKickRefusedForAKeyIsPaidWithStonesAndSendsThePlayerOut()
    {
        Enter();
        SitAt(3);
        Click(Panel + "PlayerParent/BJGamePlayerprefab2");
        Run(0.4f);
        Click(Card + "dismissButt");
        // The first kick ends in "|0". The server's refusal opens a box, and Ok resends the kick
        // ending in "|1", which is paid with 5 stones.
        Assert.Equal("05KICK2|0", Command());
        Run(() => GameObject.Find("GameSceneManager/FPAlertDialog(Clone)") != null);
        Assert.Equal("Kicking with a key needs VIP.\nKick for 5 stones instead?", Text("GameSceneManager/FPAlertDialog(Clone)/Text"));
        Click("GameSceneManager/FPAlertDialog(Clone)/OkButt");
        Assert.Equal("05KICK2|1", Command());
        Run(() => GameObject.Find(Panel + "PlayerParent/DismissAnimPrefab(Clone)") != null);
        // The kicked player's seat empties, and the manager no longer lists them.
        Run(() => Seat(2) == null);
        Assert.Null(BJPlayerManager.instance.getPlayer("anna"));
        Assert.Equal(5, HallInfo.instance.player.stones);
    }

    [Fact]
    public void TheBankerAppliesSitsAtTheBankersSeatWithItsCardsAndCancels()
    {
        Enter();
        SitAt(3);
        // Taken before the click. status reads 1 after applying, 2 while banking and 0 after
        // cancelling, as the waits below check.
        BJGameBeBankerButton banker = BJGameBeBankerButton.intance;
        Click(Panel + "beDealer");
        Assert.Equal("05APBS", Command());
        Run(() => banker.status == 1);
        // Seat 0 changes from the system banker to the local player with two cards dealt.
        Run(() => Seat(0) && !Seat(0).isSystemBanker && Seat(0).pokersSet.line1Pokers.Count == 2);
        Assert.Equal(2, banker.status);
        Assert.True(BJPlayerManager.instance.isSelfBanker);
        // The player's old seat 3 is empty now that they sit at the banker's seat.
        Assert.Null(Seat(3));
        Run(0.5f);
        // 0.5 s lets the cards show their points.
        Assert.Equal("17", Seat(0).pokersSet.point1.GetComponent<Text>().text);

        Click(Panel + "beDealer");
        Assert.Equal("05UNBS", Command());
        Run(() => Seat(0).isSystemBanker);
        Assert.Equal(0, banker.status);
        // After cancelling, the local player stands with pos −1.
        Assert.Equal(-1, BJPlayerManager.selfPlayer.pos);
    }

    [Fact]
    public void TheSideBetBuysAJackpotTicketWithTheBetItsHelpOpensAndAnAwardShowsOnTheSeat()
    {
        Enter();
        SitAt(3);
        Click(Panel + "LottoPanel2/buyLottoButt/lottoHelpButt");
        Run(0.1f);
        Assert.Equal("With the jackpot box ticked, each bet buys a jackpot ticket; the best hands win a share of the jackpot.", Text("Canvas/BJlottHelpPanel(Clone)/txt"));
        Click("Canvas/BJlottHelpPanel(Clone)/closebutt");
        // Ticks the jackpot box, then bets chip 3 (1,000) and confirms, so two commands are sent:
        // the bet, then a ticket of 100.
        Click(Panel + "LottoPanel2/buyLottoButt");
        Click(Panel + "BetButtParent/BJGameChipButton_3(Clone)/butt");
        Click(Panel + "pokerInfoParent/sureBetPrefab(Clone)");
        Assert.Equal("05POPC3|1000", Command());
        Assert.Equal("05BLOT100", Command());
        // The jackpot rises to 25,100 once the ticket is bought.
        Run(() => BJGameSelfManager.instance.lotteryValue == 25100);
        // 100,000 − the 1,000 bet − the 100 ticket = 98,900.
        Assert.Equal("98,900", Seat(3).head.goldText.text);
        Assert.Equal("Jackpot ticket bought.", Board());

        // An award to another player shows "+5,000" in a gold-change object at x −445.
        Push(BlackJackGameDataSocketHandler.LOTTERY_AWARD, "{\"awardgolds\":\"5000\",\"lchip\":\"20100\",\"username\":\"ben\",\"stones\":0,\"allstones\":0,\"blink\":0}",
            () => GameObject.Find("Canvas/BjGameChangeGoldPrefab(Clone)") != null);
        GameObject award = GameObject.Find("Canvas/BjGameChangeGoldPrefab(Clone)");
        Assert.Equal("+5,000", award.GetComponent<BJGoldChange>().addGolds.text);
        Assert.Equal(-445, award.transform.localPosition.x);
        // The help panel closed earlier stays closed.
        Assert.Null(GameObject.Find(Panel + "BJlottHelpPanel(Clone)"));
    }

    [Fact]
    public void TheBustRoomCountsDownCallsItsLastRoundAndTheDealersBustEndsIt()
    {
        // The bust room's scene shows its name, a countdown and the system gold, and hides the
        // be-dealer button.
        Enter("BastTable");
        Assert.Equal("Diamond 3", BJGameSceneManager.intance.roomName.text);
        Assert.StartsWith("00:00:", Text(Panel + "BastCountdown/timeText"));
        Assert.Equal("500,000", Text(Panel + "sysGold/sysGold_lab"));
        Assert.False(BJGameSceneManager.intance.beDealer.activeSelf);
        Push(BlackJackGameDataSocketHandler.BAST_LAST_ROUND, "{\"res\":0}", () => Board() != null);
        Assert.Equal("Last round of the room!", Board());
        // The dismiss-all frame opens an alert and plays the level-up gold animation.
        Push(BlackJackGameDataSocketHandler.BAST_DISMISS_ALL, "{\"result\":0,\"bosschip\":0}", () => GameObject.Find("GameSceneManager/FPAlertDialog(Clone)") != null);
        Assert.Equal("The dealer is bust! The room is closed.", Text("GameSceneManager/FPAlertDialog(Clone)/Text"));
        Assert.NotNull(GameObject.Find(Panel + "levelUpGoldAnim(Clone)"));
        Click("GameSceneManager/FPAlertDialog(Clone)/OkButt");
        // Ok sends 02LTBL to leave, and 0.1 s later the scene is not loadScene.
        Assert.Equal("02LTBL", Command());
        Run(0.1f);
        Assert.NotEqual("loadScene", Application.loadedLevelName);
    }

    [Fact]
    public void TheDuelShowsItsLevelAPassedLevelsPrizeAndGoesOn()
    {
        const string win = "Canvas/BJGamerbuelWinOver(Clone)/";
        // In the duel room the player is seated at 3 on entry, there are no sit buttons, and the
        // jackpot panel is hidden.
        Enter("DuelTable");
        Assert.Equal("Level 1 win 2 rounds", BJGameSelfManager.instance.matchRoomNameText.text);
        Assert.Equal(3, BJPlayerManager.selfPlayer.pos);
        Assert.False(BJGameSceneManager.intance.LottoPanel2.activeSelf);
        Assert.Null(GameObject.Find(Panel + "sitParent/BJGameSitButt_1(Clone)"));
        // Level 1's prize of bgolds 20,000 is shown, and seat 3's gold becomes 100,000 + 20,000 =
        // 120,000.
        Push(BlackJackGameDataSocketHandler.GAMBLERS_DUEL_OVER, "{\"mlevel\":1,\"wins\":2,\"bosswins\":0,\"state\":1,\"times\":3,\"bgolds\":20000,\"bstones\":0,\"nextday\":0,\"game_rs\":1,\"continue\":0,\"pass\":0}",
            () => GameObject.Find(win + "okButt") != null);
        Assert.Equal("Level 1", Text(win + "levelText"));
        Assert.Equal("+20,000", Text(win + "prizeParent/DuelPrize_1(Clone)/amount"));
        Assert.Equal("120,000", Seat(3).head.goldText.text);
        Run(0.1f);
        Click(win + "okButt");
        // Ok on the win box sends 05GOON.
        Assert.Equal("05GOON", Command());
    }

    [Fact]
    public void TheCrazyTaskShowsItsTimeAndItsPrize()
    {
        Enter();
        SitAt(3);
        // closetime is 90 s after systime, so the countdown reads 00:01 with the seconds left.
        Push(BlackJackGameDataSocketHandler.CRAZY_TASK, "{\"open\":1,\"opentime\":0,\"closetime\":" + (HallInfo.instance.systime + 90) + "}", () => Text(Panel + "CrazyTask/timeText") != "");
        Assert.StartsWith("00:01:", Text(Panel + "CrazyTask/timeText"));
        // An award of count 2 for uid 1001 at pos 3 shows "+2" with the stone icon, and the
        // player's stones become 12.
        Push(BlackJackGameDataSocketHandler.CRAZY_TASK_AWARD, "{\"type\":2,\"uid\":1001,\"pid\":39,\"count\":2,\"pos\":3}", () => GameObject.Find(Panel + "CrazyTaskPrizePanel(Clone)") != null);
        Assert.Equal("+2", Text(Panel + "CrazyTaskPrizePanel(Clone)/countText"));
        Assert.True(GameObject.Find(Panel + "CrazyTaskPrizePanel(Clone)/stoneIcon") != null);
        Assert.Equal(12, HallInfo.instance.player.stones);
    }

    /// <summary>
    /// Moves the rules' time placeholder from 14,380 to 14,400 s back, which makes the gift due in
    /// these tests; 14,400 s is the 4:00:00 the box shows after a claim.
    /// </summary>
    static Func<string, string> GiftDue = rules => rules.Replace("{@time-14380}", "{@time-14400}");

    [Fact]
    public void TheGiftBoxGlowsWhenDueAndItsClaimAddsTheChips()
    {
        Enter("Table", "http.rules", GiftDue);
        SitAt(3);
        BJGiftController box = GameObject.Find(Panel + "giftBox").GetComponent<BJGiftController>();
        // Waits until the box is clickable, and the glow must be on by then.
        Run(() => box.enableClick);
        Assert.True(box.lightBackground.enabled);
        Click(Panel + "giftBox");
        Run(() => Board() == "Free chips: +1000");
        Run(0.1f);
        // 100,000 + the 1,000 free chips = 101,000, and the box timer starts again from 4:00:00.
        Assert.Equal("101,000", Seat(3).head.goldText.text);
        Assert.Equal("4:00:00", box.timeLabel.text);
    }

    [Fact]
    public void AFailedClaimAddsNoChips()
    {
        // The gift is due, but the claim's answer has state 1 instead of 0.
        Enter("Table", "http.rules", rules => GiftDue(rules).Replace("{\"state\":0,\"bonuschips\"", "{\"state\":1,\"bonuschips\""));
        SitAt(3);
        Run(() => GameObject.Find(Panel + "giftBox").GetComponent<BJGiftController>().enableClick);
        Click(Panel + "giftBox");
        Run(() => Board() == "Not yet! The next gift: +1000");
        // The board says the gift is not ready, and both the seat and the player keep 100,000.
        Assert.Equal("100,000", Seat(3).head.goldText.text);
        Assert.Equal(100000, HallInfo.instance.player.golds);
    }

    [Fact]
    public void TheBankruptOfferOpensWithItsPacksHidesToItsSmallButtonAndComesBackUnpaid()
    {
        Enter();
        // With the bank at 0 and only 500 coins, the player qualifies for the offer once seated.
        HallInfo.instance.player.bank = 0;
        Push(BlackJackGameDataSocketHandler.ROOM_PLAYERS_LIST, "[{\"username\":\"" + UserData.username + "\",\"nCoins\":500,\"nuid\":1001,\"nickname\":\"me\",\"nPos\":-1,\"nVip\":0}]", () => HallInfo.instance.player.golds == 500);
        SitAt(3);
        const string offer = Panel + "HallPreferentialValuePanel(Clone)";
        Run(() => GameObject.Find(offer) != null && Text(offer + "/timeTxt") != "");
        Assert.Equal("20,000", Text(offer + "/chipValue_1"));
        Assert.Equal("60,000", Text(offer + "/chipValue_2"));
        // The offer's countdown starts near ten minutes, so depending on the frames already run it
        // reads 10:0x or 09:5x.
        Assert.Matches("^(10:0|09:5)", Text(offer + "/timeTxt"));
        // Clicking buy and then the box image closes the offer into its small button without
        // charging anything.
        Click(offer + "/buyButt_1");
        Click(offer + "/boxImage");
        Assert.Null(GameObject.Find(offer));
        // Waits over a second so the small button's timer has been written.
        Run(1.1f);
        Assert.Matches("^(10:0|09:5)", Text(Panel + "PreferChipButt/timeTxt"));
        // The small button reopens the offer and removes itself, and the golds are still 500.
        Click(Panel + "PreferChipButt");
        Assert.NotNull(GameObject.Find(offer));
        Assert.Null(GameObject.Find(Panel + "PreferChipButt"));
        Assert.Equal(500, HallInfo.instance.player.golds);
    }

    [Fact]
    public void TheToolbarOpensTheMenusSettingsTheShopOnItsChipTabAndTheEmotePanel()
    {
        Enter();
        Click(Panel + "Toolbar/menuButt");
        Run(0.1f);
        // The settings button opens the settings at once; the menu is gone 0.4 s later.
        Click("Canvas/menuContrals(Clone)/NormRoompanel/setButt");
        Assert.NotNull(GameObject.Find("Canvas/hallSettingPanel(Clone)"));
        Run(0.4f);
        Assert.Null(GameObject.Find("Canvas/menuContrals(Clone)"));

        Click(Panel + "Toolbar/shopButt");
        // The shop opens on its chip tab, and its panel is driven by a Lua behaviour with the hall
        // shop script.
        Assert.NotNull(GameObject.Find(Panel + "Toolbar/shopPanel/buyChipButt/select"));
        Assert.Equal("hall/HallShopManger.lua", GameObject.Find(Panel + "Toolbar/shopPanel").GetComponent<SC_LuaBehaviour>().luaPath);

        OpenEmotes();
        // The 3D animation parent is hidden while the emote panel is open; closing the panel shows
        // it again.
        Assert.False(BJPlayerManager.instance.anim_3dParent.gameObject.activeSelf);
        Click(Emo + "boxImage");
        Run(0.6f);
        Assert.Null(GameObject.Find(Emo.TrimEnd('/')));
        Assert.True(BJPlayerManager.instance.anim_3dParent.gameObject.activeSelf);
    }

    [Fact]
    public void ResultCodesOfFriendsBankerAndJackpotShowTheirMessages()
    {
        Enter();
        // Each push waits for the board's text to change: nrel −3, banker result 1 and jackpot
        // result 4 each map to their own message.
        Push(BlackJackGameDataSocketHandler.SOCIAL_FRIEND, "{\"fusername\":\"anna\",\"ntype\":0,\"nrel\":-3,\"username\":\"" + UserData.username + "\",\"fnickname\":\"Anna\"}", () => Board() != null);
        Assert.Equal("Your friend list is full.", Board());
        Push(BlackJackGameDataSocketHandler.ROOM_BE_BANKER, "{\"result\":1}", () => Board() != "Your friend list is full.");
        Assert.Equal("Not enough chips to be the banker.", Board());
        Push(BlackJackGameDataSocketHandler.LOTTERY_BUY, "{\"result\":4}", () => Board() != "Not enough chips to be the banker.");
        Assert.Equal("The jackpot is closed this round.", Board());
    }
}
