/*
 * Drives the chat panel end to end against a ServerStandIn. Each test resets the engine and the
 * static chat and task state, points the client's HTTP config at its own server, loads a scene,
 * then runs frames until an expected UI text appears or the next outgoing command arrives. The
 * server's Received handler records every chat and task command the client sends as a "socket
 * command" string, so Command() returns them in the order they were sent. server.Push delivers the
 * incoming chat, online lists, notices and offline replies. Dispose resets the statics that single
 * tests change.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Threading;
using Cyrador.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The chat panel against the chat socket of the servers' stand-in (a guest at the
/// table), and the task server a Facebook login's config turns on (the hall).
/// </summary>
public class ChatTests : IDisposable
{
    const string Chat = "Panel/NewChatPanel/";
    /// <summary>
    /// xUnit makes a new instance for every test, so each test gets its own server and an empty
    /// command queue.
    /// </summary>
    readonly ServerStandIn server = ServerStandIn.Start();
    /// <summary>
    /// The server's receive callback fills this queue. It may run on another thread, so the queue
    /// must be a concurrent one.
    /// </summary>
    readonly ConcurrentQueue<string> sent = new ConcurrentQueue<string>();

    public ChatTests()
    {
        Engine.Reset();
        // A fresh program: no socket addresses and no task server until a config says so.
        RoomData.roomServices.Clear();
        RoomData.chatServices.Clear();
        LoginSceneManager.IsTaskSever = false;
        FPanelData.pubNChatMsgList.Clear();
        FPanelData.priNChatMsgList.Clear();
        // Drops table socket traffic and the 01PING and 02ROOM commands. Otherwise they would mix
        // with the commands the tests assert on in order, and Command() would return them instead.
        server.Received += (socket, command) => { if (socket != "table" && !command.StartsWith("01PING") && !command.StartsWith("02ROOM")) sent.Enqueue(socket + " " + command); };
        // Must be set before Scenes.Register and any scene load, so that login and config requests
        // reach this test's server.
        Configs.HttpServerUrl = server.HttpUrl;
        Scenes.Register();
    }

    public void Dispose()
    {
        Engine.Reset();
        server.Dispose();
        // Undoes flags that single tests set: IsTaskSever in the table task test, the JOKEROOM
        // state and the "ben" friend entry.
        LoginSceneManager.IsTaskSever = false;
        HallInfo.instance.player.state = 0;
        FPanelData.myFriendNames.Remove("ben");
    }

    static void Run(Func<bool> done)
    {
        bool ok = false;
        // Stores each result of done in ok, so the final assertion uses the last result and does
        // not call done again. This matters because Command's done dequeues, and a second call
        // would swallow the next command. The 2 ms sleep gives the socket threads real time
        // between simulated frames. The loop gives up after 10 s.
        for (DateTime end = DateTime.Now.AddSeconds(10); !(ok = done()) && DateTime.Now < end; Thread.Sleep(2))
            Engine.Frame(0.02f);
        Assert.True(ok);
    }

    static void Run(float seconds)
    {
        // Runs a fixed amount of simulated time at 0.02 s per frame. For example, 0.05 s runs
        // frames at t = 0, 0.02 and 0.04.
        for (float t = 0; t < seconds; t += 0.02f, Thread.Sleep(1))
            Engine.Frame(0.02f);
    }

    static void Click(string path) { Engine.Click(GameObject.Find(path)); }

    static Transform Rows(bool pub) { return pub ? FloatChatManager.intance.publicChatGrid : FloatChatManager.intance.privateChatGrid; }

    /// <summary>
    /// The last child is the newest row. The call throws if the grid has no rows.
    /// </summary>
    static string LastRow(Transform grid) { return grid.GetChild(grid.childCount - 1).GetComponent<Text>().text; }

    /// <summary>The next command the client sent the chat or task server ("socket command").</summary>
    string Command()
    {
        string command = null;
        // TryDequeue writes the captured local through out, so command holds the string from the
        // successful dequeue that ends the wait.
        Run(() => sent.TryDequeue(out command));
        return command;
    }

    static bool Shows(string path, string text) { GameObject go = GameObject.Find(path); return go != null && go.GetComponent<Text>().text == text; }

    /// <summary>A guest at the table, logged in to the chat server.</summary>
    void Table()
    {
        Application.LoadLevel("Table");
        // The && stops at a null BJPlayerManager.instance, so the wait is safe before the scene
        // has set it.
        Run(() => BJPlayerManager.instance && BJPlayerManager.instance.getPlayer("ben") != null);
        // The chat login must be the first command recorded after the table loads. Any earlier
        // recorded command would fail this assertion.
        Assert.Equal("chat 01CONN" + UserData.pkey, Command());
    }

    /// <summary>The hall of a Facebook session, whose config turns the task server on.</summary>
    void TaskHall()
    {
        // The session key and the config query (with task=1) make the Login scene take the fb_
        // path, whose config turns the task server on.
        UserData.sessionKey = "sk-fb_facebook-localuser";
        UserData.param = "/main/config.php?username=fb_facebook-localuser&sk=sk-fb_facebook-localuser&task=1";
        Application.LoadLevel("Login");
        // Once the hall's online counter shows the server's list, the task login command is
        // already queued.
        Run(() => Shows("OnlinePlayerButton/numTxt", "3"));
        Assert.Equal("task 01TONNfb_facebook-localuser", Command());
    }

    [Fact]
    public void TableChatSendsPublicAndProfileCardPrivateMessagesAndShowsRowsLinesAndBubbles()
    {
        Table();
        // Taking seat 3 puts the player's own bubble under BJGamePlayerprefab3, where the
        // assertion below looks for it.
        Click("Canvas/GamePanel/sitParent/BJGameSitButt_3(Clone)");
        Run(() => BJPlayerManager.selfPlayer.pos == 3);
        Click("Canvas/GamePanel/Toolbar/chatButt");
        GameObject.Find(Chat + "chatInput/input").GetComponent<InputField>().text = "Hi table";
        Click(Chat + "sendChatButt");
        // The chat command URL-encodes the text, so the space goes out as "+".
        Assert.Equal("chat 02CHAT1|Hi+table", Command());
        Run(() => Rows(true).childCount == 2);
        Assert.Equal("<color=#7373C0>" + UserData.username + " : </color>Hi table", LastRow(Rows(true)));
        Assert.True(Shows("Canvas/GamePanel/PlayerParent/BJGamePlayerprefab3/BJGameChatBubble(Clone)/msgTxt", "Hi table"));
        Assert.Equal("<color=#7373C0>" + UserData.username + " : </color>Hi table", LastRow(GameObject.Find("Canvas/GamePanel/chatLines").transform));
        // The server sends ben's message with "%20" in msg. The client decodes it, and the bubble
        // appears on seat 5, where ben sits.
        server.Push("chat", "201000001", "{\"type\":1,\"fromid\":1003,\"fromname\":\"ben\",\"fromnick\":\"Ben\",\"result\":0,\"msg\":\"Good%20luck\"}");
        Run(() => Shows("Canvas/GamePanel/PlayerParent/BJGamePlayerprefab5/BJGameChatBubble(Clone)/msgTxt", "Good luck"));

        // ben is added to the friends list before the profile card opens. Dispose removes the name
        // again.
        FPanelData.myFriendNames.Add("ben");
        Click("Canvas/GamePanel/PlayerParent/BJGamePlayerprefab5");
        Run(() => BJGameUserInfoPanel.Instance.nameLabel.text == "Ben");
        Click("Canvas/BJpersionalInfoPanel(Clone)/ChatSendButt");
        // The card's send button set ben as the private target, so this text goes out as 02PRIV
        // with id, name, nick and text joined by "|".
        FloatChatManager.intance.sendMessageChat("psst");
        Assert.Equal("chat 02PRIV1003|ben|Ben|psst", Command());
        Run(() => Rows(false).childCount == 1);
        // The private message shows only in the private grid, with the recipient's nick in its own
        // colour span.
        Assert.Equal("<color=#ACA015>你對</color><color=#ACA044>Ben</color>說:psst", LastRow(Rows(false)));
    }

    [Fact]
    public void ChatAndTaskServerFollowTheLoginThatOpensTheHall()
    {
        // An empty session key makes the Login scene start the guest login. The test cancels it
        // and uses the Facebook button instead.
        UserData.sessionKey = string.Empty;
        Application.LoadLevel("Login");
        Run(0.05f);
        Click("LoginSceneManager/loadingPanel/LoginCancel");
        // The button is clicked only after the guest config has arrived and 2 s have passed, so
        // the login it starts is the only one running.
        Run(() => UserData.configs.Count > 0);
        Run(2f);
        Click("Panel/FacebookButton");
        // Not the guest's chat login: the Facebook config's task server.
        Assert.Equal("task 01TONNfb_facebook-localuser", Command());
        Run(() => Shows("OnlinePlayerButton/numTxt", "3"));
    }

    [Fact]
    public void TaskServerLogsInListsWhoIsOnlineAndCarriesWorldChat()
    {
        TaskHall();
        // A type 0 frame with online 1 adds uid 1004, which raises the counter from 3 to 4. The
        // type 1 frame with online 0 then removes 1002 and its grid entry.
        server.Push("task", "301000003", "{\"type\":0,\"uid\":1004,\"online\":1,\"roomid\":\"\",\"tableid\":0}");
        Run(() => Shows("OnlinePlayerButton/numTxt", "4"));
        server.Push("task", "301000003", "{\"type\":1,\"uid\":1002,\"online\":0,\"roomid\":\"1\",\"tableid\":3}");
        Run(() => Shows("OnlinePlayerButton/numTxt", "3"));
        Assert.Null(GameObject.Find("OnlinePlayerButton/grid/1002"));

        Click("SCGUI/HallPanel/ChatButton");
        // With the task server on, hall chat goes to the task socket as 02WORD with the raw text,
        // not to the chat socket.
        FloatChatManager.intance.sendMessageChat("Hello");
        Assert.Equal("task 02WORDHello", Command());
        Run(() => Rows(true).childCount == 2);
        Assert.Equal("<color=#7373C0>fb_facebook-localuser : </color>Hello", LastRow(Rows(true)));
    }

    [Fact]
    public void TaskServerChatAtTheTableShowsARowAnInGameLineAndABubble()
    {
        Table();
        // Turning the flag on after the chat login and calling connectServer makes the same
        // handler send the task login with the pkey.
        LoginSceneManager.IsTaskSever = true;
        GameObject.Find("Socket").GetComponent<ChatDataHandler>().connectServer();
        Assert.Equal("task 01TONN" + UserData.pkey, Command());
        // A type 2 task frame names the sender by fun, fnn and fuid. It shows as a public row, an
        // in-game line and a bubble on ben's seat.
        server.Push("task", "301000004", "{\"type\":2,\"fun\":\"ben\",\"fnn\":\"Ben\",\"fuid\":1003,\"msg\":\"Hi\"}");
        Run(() => Shows("Canvas/GamePanel/PlayerParent/BJGamePlayerprefab5/BJGameChatBubble(Clone)/msgTxt", "Hi"));
        Assert.Equal("<color=#7373C0>Ben : </color>Hi", LastRow(Rows(true)));
        Assert.Equal("<color=#7373C0>Ben : </color>Hi", LastRow(GameObject.Find("Canvas/GamePanel/chatLines").transform));
    }

    [Fact]
    public void TaskServerLoudspeakerNoticeAndDiamondBroadcastScrollOnTheBoard()
    {
        TaskHall();
        // Two board messages are queued in order. The "*^*"-separated, "/"-ended info of type 202
        // is shown as two coloured spans once the first message has scrolled.
        server.Push("task", "301000005", "{\"type\":0,\"info\":\"Double chips\",\"lage\":\"en_US\"}");
        server.Push("task", "301000005", "{\"type\":202,\"info\":\"Ben*^*5000/\"}");
        const string board = "SCGUI/GameNotificationBoard(Clone)/textBox/textLabel";
        Run(() => Shows(board, "Double chips"));
        Run(() => Shows(board, "<color=#FFFF72>Ben</color><color=#FFFF72>5000</color>"));
    }

    [Fact]
    public void NewPanelKeepsTheLastFiftyMessagesAndEachListScrollsByItsOwnHeight()
    {
        // Gives the hall an empty en_US default chat list, so the public grid starts with only the
        // 80 preloaded messages.
        HallInfo.instance.default_chat = new Hashtable { { "en_US", new ArrayList() } };
        for (int i = 0; i < 80; i++)
            FPanelData.pubNChatMsgList.Add(new NChatMsg(null) { type = 1, fromnick = "p", msg = "m" + i });
        Application.LoadLevel("Hall");
        Run(0.1f);
        // Of the 80 messages only 50 rows are built, and the list itself is trimmed to the newest
        // 50: 80 - 50 = 30, so it now starts at "m30".
        Assert.Equal(50, Rows(true).childCount);
        Assert.Equal("m30", ((NChatMsg)FPanelData.pubNChatMsgList[0]).msg);

        // A type 0 message addressed to the player's own uid goes to the private grid. The test
        // checks where its first row is placed.
        FloatChatManager.intance.pushText(new NChatMsg(null) { type = 0, fromid = 7, toid = HallInfo.instance.player.uid, fromnick = "p", msg = "hi" });
        Assert.Equal(120f, Rows(false).GetChild(0).localPosition.y);
    }

    [Fact]
    public void JokeRoomDropsPublicMessagesOfHAndADigit()
    {
        Table();
        // In the JOKEROOM state a public message of "H" followed by a digit is dropped without
        // sending. So the next command after "H3" is "Hx", and a bare "H" still goes out.
        HallInfo.instance.player.state = (int)Cyrador.PlayerState.JOKEROOM;
        FloatChatManager.intance.sendMessageChat("H3");
        FloatChatManager.intance.sendMessageChat("Hx");
        Assert.Equal("chat 02CHAT1|Hx", Command());
        FloatChatManager.intance.sendMessageChat("H");
        Assert.Equal("chat 02CHAT1|H", Command());
    }

    [Fact]
    public void SocketServicesMadeWhileTheTaskServerIsOnLogInToItWithTheKeyOnce()
    {
        TaskHall();
        // Made anew after the config turned the task server on: its own start logs in.
        UnityEngine.Object.Destroy(GameObject.Find("Socket"));
        // Destroy takes effect at the end of a frame, so frames run before createSocket makes the
        // new Socket object.
        Run(0.1f);
        LoginSceneManager.createSocket();
        Assert.Equal("task 01TONNfb_facebook-localuser", Command());
        // A copy beside the kept one (a scene carrying them loads again) connects nothing, its task
        // service is destroyed, and the copy going leaves the kept services in place: a later copy logs in
        // nothing either.
        BlackJackSocketHandler kept = BlackJackSocketHandler.onlyone;
        // This copy is made while the kept services exist, so it must not log in again.
        LoginSceneManager.createSocket();
        Run(1f);
        // Exactly one task handler remains after the copy's own was destroyed.
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(BJTaskServerSocketHandler)));
        foreach (BlackJackSocketHandler copy in UnityEngine.Object.FindObjectsOfType(typeof(BlackJackSocketHandler)))
            if (copy != kept) UnityEngine.Object.Destroy(copy.gameObject);
        // Lets the destroyed copy's teardown run before the third createSocket, so the kept
        // services are checked after a copy has gone.
        Run(0.1f);
        LoginSceneManager.createSocket();
        Run(1f);
        Assert.Same(kept, BlackJackSocketHandler.onlyone);
        // The first task login was already dequeued by Command, so any task login found here came
        // from a copy.
        Assert.DoesNotContain(sent, c => c.StartsWith("task 01TONN"));
    }

    [Fact]
    public void TaskFramesTooShortForAHeadOrWithABadHeadArePassedOver()
    {
        TaskHall();
        // An empty frame and a frame whose head is not digits come first. The counter can only
        // reach 4 if the reader skips both and still handles the valid frame after them.
        server.Push("task", "", "");
        server.Push("task", "abcdefghi", "{}");
        server.Push("task", "301000003", "{\"type\":0,\"uid\":1004,\"online\":1,\"roomid\":\"\",\"tableid\":0}");
        Run(() => Shows("OnlinePlayerButton/numTxt", "4"));
    }

    [Fact]
    public void PrivateMessageToAnOfflinePlayerComesBackAsTheGreenOfflineNotice()
    {
        Table();
        // Sets a private target that is not online. The "?" is URL-encoded to "%3F" in the
        // command.
        FloatChatManager.intance.setPrivateChat(1, "host", "Host");
        FloatChatManager.intance.sendMessageChat("are you there?");
        Assert.Equal("chat 02PRIV1|host|Host|are+you+there%3F", Command());
        // The server's offline notice lands in the public grid, and the private grid stays empty.
        Run(() => Rows(true).childCount == 2);
        Assert.Equal("<color=#9EDE00>對方当前不在線，請稍後聯繫</color>", LastRow(Rows(true)));
        Assert.Equal(0, Rows(false).childCount);
    }
}
