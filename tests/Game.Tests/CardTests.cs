/*
 * Drives the table scene through the engine's frame loop and checks it with GameObject lookups by
 * path. The constructor resets the engine, starts ServerStandIn and records every table-socket
 * command except 01PING ones in sent. It then points the Configs URLs at the server, loads "Table"
 * and waits until the player manager has the player it looks up; Dispose resets the engine again
 * and stops the server. Run is the only way time moves: it steps frames until a condition holds or
 * 10 s pass, and every wait in the tests goes through it. Click, Text and Shown address objects by
 * path, and Command takes the next recorded table command.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// At the table the example enters: the profile card from a seat and the chat bubble's
/// skins, against the servers' stand-in.
/// </summary>
public class CardTests : IDisposable
{
    /// <summary>
    /// Path prefix of the opened profile card; Text and Shown append a child name to it, and the
    /// first test waits for a lookup under it to fail once the card closes.
    /// </summary>
    const string Card = "Canvas/BJpersionalInfoPanel(Clone)/";
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own server, command queue
    /// and login flag.
    /// </summary>
    readonly ServerStandIn server = ServerStandIn.Start();
    /// <summary>
    /// Table-socket commands in arrival order, minus those starting 01PING; Command removes them
    /// one at a time.
    /// </summary>
    readonly ConcurrentQueue<string> sent = new ConcurrentQueue<string>();
    bool chatLoggedIn;

    public CardTests()
    {
        Engine.Reset();
        // The |= means a later command on any socket cannot clear the chat login flag once a chat
        // 01CONN has been seen.
        server.Received += (socket, command) => { if (socket == "table" && !command.StartsWith("01PING")) sent.Enqueue(command); chatLoggedIn |= socket == "chat" && command.StartsWith("01CONN"); };
        // Both URLs are set before the scene loads, so requests made while the table starts
        // already go to the test server.
        Configs.HttpServerUrl = server.HttpUrl;
        Configs.HttpServerAvatarUrl = server.HttpUrl + "/main/avataragent.php?id=";
        Scenes.Register();
        Application.LoadLevel("Table");
        // The constructor returns only after the table state has arrived, so each test starts with
        // the players already placed at their seats.
        Run(() => BJPlayerManager.instance && BJPlayerManager.instance.getPlayer("ben") != null);
    }

    public void Dispose()
    {
        Engine.Reset();
        server.Dispose();
    }

    static void Run(Func<bool> done)
    {
        // Each pass advances the engine by one 0.02 s frame and sleeps 2 ms, and the condition is
        // checked before every frame; the 10 s wall-clock limit allows at most about 5,000 frames.
        for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(2))
            Engine.Frame(0.02f);
        // Checking done() again makes a timeout fail the test instead of returning silently.
        Assert.True(done());
    }

    static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        // The path is the assertion message, so a failure names the object that was not found.
        Assert.True(go != null, path);
        Engine.Click(go);
    }

    /// <summary>
    /// Callers read it only once the card exists; in Open the Find check before &amp;&amp; keeps it
    /// from running while the card is still absent.
    /// </summary>
    static string Text(string name) { return GameObject.Find(Card + name).GetComponent<Text>().text; }

    static bool Shown(string name) { return GameObject.Find(Card + name) != null; }

    /// <summary>Clicks the seat's player and waits for the card's profile.</summary>
    static BJGameUserInfoPanel Open(int seat, string level)
    {
        Click("Canvas/GamePanel/PlayerParent/BJGamePlayerprefab" + seat);
        // The card counts as open only when its level label shows the expected value, such as
        // "LV:12" for seat 2, not merely when the panel appears.
        Run(() => GameObject.Find(Card + "levelvalue") && Text("levelvalue") == level);
        return BJGameUserInfoPanel.Instance;
    }

    string Command()
    {
        string command = null;
        // TryDequeue removes every command it looks at, so 01CONN commands on the table socket are
        // skipped and each call returns the next other command; if none comes within 10 s, Run's
        // assertion fails.
        Run(() => sent.TryDequeue(out command) && !command.StartsWith("01CONN"));
        return command;
    }

    [Fact]
    public void CardFromASeatShowsTheProfileItsStatsTabsBadgeAvatarAndGiftPricesAndAddsAFriend()
    {
        // The test takes seat 3 first, so the card shows the seated-only gift and kick buttons
        // checked below.
        Click("Canvas/GamePanel/sitParent/BJGameSitButt_3(Clone)");
        Run(() => BJPlayerManager.selfPlayer.pos == 3);
        BJGameUserInfoPanel card = Open(2, "LV:12");
        Assert.Equal("Anna", Text("nameLabel"));
        Assert.Equal("Lucky tonight", Text("signMsg"));
        Assert.Equal("52,000", Text("golds"));
        Assert.Equal(Localization.instance.Get("winRatio") + "45.00%", Text("winRatioValue"));
        Assert.Equal(Localization.instance.Get("topLotto") + "25000", Text("MaxlottoValue"));
        // baccTextbutt switches the stats tab; the same two labels are read again, so these
        // asserts check that the tab replaced their values.
        Click(Card + "baccTextbutt");
        Assert.Equal(Localization.instance.Get("winRatio") + "58.33%", Text("winRatioValue"));
        Assert.Equal(Localization.instance.Get("topjackpot") + "5000", Text("MaxlottoValue"));
        Assert.True(card.vipSprite.enabled);
        Assert.False(card.SeniorVIPSprite.enabled);
        Assert.Equal("200", Text("openGiftButt/normGiftParent/gift_2/textValue"));
        Assert.True(Shown("dismissButt") && !Shown("ChatSendButt"));
        // The avatar arrives over HTTP from the server, so its texture is waited for rather than
        // asserted at once.
        Run(() => card.headImage.GetComponent<RawImage>().texture != null);

        // Adding a friend must send the friend command on the table socket and then close the
        // card, which the final wait confirms.
        Click(Card + "addFriendButt");
        Assert.Equal("02FRIDanna", Command());
        Run(() => !GameObject.Find(Card + "levelvalue"));
    }

    [Fact]
    public void ProfileWithoutStatsLeavesThemBlankAndAFriendGetsChatNotAddFriend()
    {
        BJGameUserInfoPanel card = Open(5, "LV:3");
        // With no stats in this profile, the win-ratio label stays empty, and a missing signature
        // shows the localized signatureTitle text.
        Assert.Equal("", Text("winRatioValue"));
        Assert.Equal(Localization.instance.Get("signatureTitle"), Text("signMsg"));
        Assert.True(card.SeniorVIPSprite.enabled);
        Assert.False(card.vipSprite.enabled);
        Assert.True(Shown("ChatSendButt") && !Shown("addFriendButt"));
        // Not seated: no gift and no kick.
        Assert.False(Shown("openGiftButt") || Shown("dismissButt"));
        // Engine.Errors holds errors the engine recorded during frames; the missing stats must not
        // surface as a NullReferenceException.
        Assert.DoesNotContain(Engine.Errors, e => e is NullReferenceException);
    }

    [Fact]
    public void SeatChatBubbleTakesTheVipSkinForAVipAndTheNormalOneElse()
    {
        // Messages are pushed only after the chat socket has sent 01CONN, so the client is already
        // logged in to chat when they arrive.
        Run(() => chatLoggedIn);
        // The msg field is percent-encoded here, and it must show decoded as "Good luck" in the
        // bubble.
        server.Push("chat", ChatDataHandler.CHAT_MESSAGE.ToString(), "{\"type\":1,\"fromid\":1002,\"fromname\":\"anna\",\"fromnick\":\"Anna\",\"msg\":\"Good%20luck\"}");
        server.Push("chat", ChatDataHandler.CHAT_MESSAGE.ToString(), "{\"type\":1,\"fromid\":1003,\"fromname\":\"ben\",\"fromnick\":\"Ben\",\"msg\":\"Thanks\"}");
        // Only the bubble for the second message is waited for; because the messages are pushed in
        // order, the first bubble is expected to exist by then.
        Run(() => GameObject.Find("Canvas/GamePanel/PlayerParent/BJGamePlayerprefab5/BJGameChatBubble(Clone)"));
        // Each bubble is looked up under its seat's player object: seat 2 for the first sender and
        // seat 5 for the second.
        BJGameChatBubble anna = GameObject.Find("Canvas/GamePanel/PlayerParent/BJGamePlayerprefab2").GetComponentInChildren<BJGameChatBubble>();
        BJGameChatBubble ben = GameObject.Find("Canvas/GamePanel/PlayerParent/BJGamePlayerprefab5").GetComponentInChildren<BJGameChatBubble>();
        Assert.True(anna.vipImage.activeSelf && !anna.normImage.activeSelf);
        Assert.True(ben.normImage.activeSelf && !ben.vipImage.activeSelf);
        Assert.Equal("Good luck", anna.msgTxt.text);
    }
}
