/*
 * Plays the table scene from entry through seating, betting, dealing, turns, results and
 * reconnection. Frames are pushed by a ServerStandIn that each test instance starts, and the
 * client's table commands are read back from a queue. The constructor loads Table and records
 * whether a loading overlay was seen. It then waits for the player the server puts at seat 5,
 * checks the connect command and lets the cards' clean-up run. Push sends one frame and runs a
 * short burst of frames. Deal builds a six-slot GAME_STATUS deal, banker first. SilentServer
 * redirects the room to a listener that only records commands, which the break and reconnect tests
 * use.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The table as the example enters it (guest login, config, first room) against the servers'
/// stand-in: frames pushed by the stand-in, the client's commands read back.
/// </summary>
public class TableTests : IDisposable
{
    const string Panel = "Canvas/GamePanel/";
    /// <summary>
    /// An instance field: xUnit creates the class once per test, so every test gets its own server.
    /// </summary>
    readonly ServerStandIn server = ServerStandIn.Start();
    readonly ConcurrentQueue<string> sent = new ConcurrentQueue<string>();
    /// <summary>
    /// Set during the constructor's wait; the first test checks it.
    /// </summary>
    bool loading;

    public TableTests()
    {
        Engine.Reset();
        // Subscribed before the scene loads so that the connect command is queued too.
        server.Received += (socket, command) => { if (socket == "table" && !command.StartsWith("01PING")) sent.Enqueue(command); };
        Configs.HttpServerUrl = server.HttpUrl;
        Scenes.Register();
        Application.LoadLevel("Table");
        Run(() =>
        {
            // |= keeps the flag true once an overlay carrying LoadingData has been seen.
            loading |= BJPlayerManager.gameloadObj && BJPlayerManager.gameloadObj.GetComponents<LoadingData>().Length > 0;
            // Entry is done once the player the server seats at 5 is listed.
            return BJPlayerManager.instance && BJPlayerManager.instance.getPlayer("ben") != null;
        });
        // The connect carries the player's pkey followed by "|1".
        Assert.Equal("01CONN" + UserData.pkey + "|1", Command());
        // The riff's clean-up of the cards is done.
        Run(0.6f);
    }

    public void Dispose()
    {
        Engine.Reset();
        server.Dispose();
    }

    /// <summary>Runs frames until done holds (at most 10 s).</summary>
    static void Run(Func<bool> done)
    {
        for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(2))
            Engine.Frame(0.02f);
    }

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f, Thread.Sleep(1))
            Engine.Frame(0.02f);
    }

    /// <summary>The next command the client sent the table server.</summary>
    string Command()
    {
        string command = null;
        Run(() => sent.TryDequeue(out command));
        return command;
    }

    void Push(int head, string json)
    {
        server.Push("table", head.ToString(), json);
        // The sleep lets the server's thread write the frame before 0.1 s of frames handles it.
        Thread.Sleep(20);
        Run(0.1f);
    }

    static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        Assert.True(go != null, path);
        Engine.Click(go);
    }

    static BJGamePlayer Seat(int pos)
    {
        GameObject seat = (GameObject)BJPlayerManager.instance.seatList[pos];
        return seat ? seat.GetComponent<BJGamePlayer>() : null;
    }

    static string Points(int pos, GameObject point = null)
    {
        // Without a point label given, the first row's label of the seat's cards is read.
        return (point ?? Seat(pos).pokersSet.point1).GetComponent<Text>().text;
    }

    void SitAt(int pos)
    {
        Click(Panel + "sitParent/BJGameSitButt_" + pos + "(Clone)");
        Assert.Equal("05SITD" + pos, Command());
        Run(() => Seat(pos) && BJGameSelfManager.instance.Self_WaitBet);
        // A further 0.1 s so that the seat's widgets settle before clicking.
        Run(0.1f);
    }

    /// <summary>A seat at 3, a chip of 1,000 bet and confirmed, and the server's deal waited out.</summary>
    void SitAtThreeAndBetAThousand()
    {
        SitAt(3);
        Click(Panel + "BetButtParent/BJGameChipButton_3(Clone)/butt");
        Click(Panel + "pokerInfoParent/sureBetPrefab(Clone)");
        Assert.Equal("05POPC3|1000", Command());
        // Seat 5's two cards show that the server has dealt after the bet.
        Run(() => Seat(5).pokersSet.line1Pokers.Count == 2);
    }

    /// <summary>A deal of two cards a slot (banker first), waited out.</summary>
    void Deal(params string[] cards)
    {
        // Six slots: the banker at 0 and seats 1 to 5. cards holds twelve codes, two per slot in
        // that order, and fewer would throw.
        var slots = new string[6];
        for (int i = 0; i < 6; i++)
            slots[i] = "{\"Part1\":[\"" + cards[2 * i] + "\",\"" + cards[2 * i + 1] + "\"],\"CardType\":0}";
        // roomState 4 with a card array is the deal.
        Push(BlackJackGameDataSocketHandler.GAME_STATUS, "{\"roomState\":4,\"cardArr\":[" + string.Join(",", slots) + "]}");
        Run(() => Seat(5).pokersSet.line1Pokers.Count == 2);
        // A further 0.5 s for the deal's animation to finish.
        Run(0.5f);
    }

    [Fact]
    public void EnteringShowsTheRoomThePlayersOnTheirSeatsAndTheLoadingBarUntilTheServerAnswers()
    {
        // An overlay was shown during entry and is gone once the server has answered.
        Assert.True(loading);
        Assert.True(BJPlayerManager.gameloadObj == null);
        Assert.Equal("roomType_13", BJGameSceneManager.intance.roomName.text);
        // Seat 0 is the system banker while no player is banking.
        Assert.True(Seat(0).isSystemBanker);
        Assert.Equal("Anna", Seat(2).head.nameText.text);
        Assert.Equal("52,000", Seat(2).head.goldText.text);
        Assert.Equal("Ben", Seat(5).head.nameText.text);
        Assert.Equal(-1, BJPlayerManager.selfPlayer.pos);
        // Each free seat shows a sit button, and the occupied seat 2 shows none.
        foreach (int pos in new[] { 1, 3, 4 })
            Assert.NotNull(GameObject.Find(Panel + "sitParent/BJGameSitButt_" + pos + "(Clone)"));
        Assert.Null(GameObject.Find(Panel + "sitParent/BJGameSitButt_2(Clone)"));
        // The scene's boom lies where no widget lies: the options panel's button shows the panel.
        Click(Panel + "TestLight");
        Run(0.6f);
        Assert.NotNull(GameObject.Find(Panel + "OptionsPanel"));
    }

    [Fact]
    public void SittingDownChangingSeatAndStandingUpMoveTheLocalPlayer()
    {
        SitAt(3);
        Assert.Equal(UserData.username, Seat(3).player.username);
        Assert.True(Seat(3).head.selfMark.activeSelf);
        Assert.Null(GameObject.Find(Panel + "sitParent/BJGameSitButt_3(Clone)"));

        // Moving to seat 4 frees seat 3, and its sit button comes back.
        SitAt(4);
        Assert.Null(Seat(3));
        Assert.NotNull(GameObject.Find(Panel + "sitParent/BJGameSitButt_3(Clone)"));

        // Standing up goes through the menu and sends 05SDUP, which leaves the player with pos −1.
        Click(Panel + "Toolbar/menuButt");
        Click("Canvas/menuContrals(Clone)/NormRoompanel/standUpButt");
        Assert.Equal("05SDUP", Command());
        Run(() => Seat(4) == null);
        Assert.Equal(-1, BJPlayerManager.selfPlayer.pos);
        Assert.NotNull(GameObject.Find(Panel + "sitParent/BJGameSitButt_4(Clone)"));
    }

    [Fact]
    public void ChipsAndTheBetBarPutTheBetOnTheSeatAndOkSendsIt()
    {
        SitAt(3);
        // Two clicks of chip 2 put two chips down and cost 1,000 in all: 100,000 → 99,000.
        Click(Panel + "BetButtParent/BJGameChipButton_2(Clone)/butt");
        Click(Panel + "BetButtParent/BJGameChipButton_2(Clone)/butt");
        Assert.Equal(2, BJPlayerManager.instance.chipsParent.childCount);
        Assert.Equal("99,000", Seat(3).head.goldText.text);

        Click(Panel + "BetBar/quickBetButt");
        GameObject slider = GameObject.Find(Panel + "BetBar/Panel/sliderObj");
        // Setting value fires no pointer event, so pointer-up is executed by hand to make the bar
        // read the slider; 0.5 gives 2,500.
        slider.GetComponent<Slider>().value = 0.5f;
        UnityEngine.EventSystems.ExecuteEvents.Execute(slider, new UnityEngine.EventSystems.PointerEventData(), UnityEngine.EventSystems.ExecuteEvents.pointerUpHandler);
        Assert.Equal("2,500", BJGameBetController.intance.betValue.text);
        // jiaButt adds 100 (2,600); jianButt twice and jiaButt once come back to 2,500.
        Click(Panel + "BetBar/Panel/jiaButt");
        Assert.Equal("2,600", BJGameBetController.intance.betValue.text);
        Click(Panel + "BetBar/Panel/jianButt");
        Click(Panel + "BetBar/Panel/jianButt");
        Click(Panel + "BetBar/Panel/jiaButt");
        Assert.Equal("2,500", BJGameBetController.intance.betValue.text);
        // Closing the bar stakes the 2,500 on top of the 1,000 already bet, making 3,500 and five
        // chips on the table.
        Click(Panel + "BetBar/quickBetButt");
        Assert.False(BJGameBetController.intance.Panel.activeSelf);
        Assert.Equal(3500, Seat(3).head.betGold);
        Assert.Equal(5, BJPlayerManager.instance.chipsParent.childCount);

        Click(Panel + "pokerInfoParent/sureBetPrefab(Clone)");
        // Confirming sends the whole stake and ends the betting wait.
        Assert.Equal("05POPC3|3500", Command());
        Assert.False(BJGameSelfManager.instance.Self_WaitBet);
    }

    [Fact]
    public void DealtCardsShowTheirPointsAndTheTurnsButtonsSendInsuranceSplitHitStandAndDouble()
    {
        SitAt(3);
        Deal("d1", "b", "c9", "h9", "c1", "d5", "s8", "h8", "s5", "h6", "s1", "hK");
        // The banker's slot shows two totals, "1/11"; seat 2 also shows two, while seat 3 shows
        // only 16.
        Assert.Equal("1/11", Points(0));
        Assert.Equal("6/16", Points(2));
        Assert.Equal("16", Points(3));

        // Buttons arrive both before and after the turn frame.
        Push(BlackJackGameDataSocketHandler.GAME_OPERATE_BUTTONS, "{\"canDouble\":1,\"canSplit\":1,\"canSafe\":1}");
        // costTime 5 out of pTime 15 leaves 10 s, so the timer is filled to about 10/15 = 0.67.
        Push(BlackJackGameDataSocketHandler.GAME_GIVE_CARD, "{\"nPos\":3,\"pTime\":15,\"costTime\":5,\"split\":0}");
        Push(BlackJackGameDataSocketHandler.GAME_OPERATE_BUTTONS, "{\"canDouble\":1,\"canSplit\":1,\"canSafe\":1}");
        Assert.True(BJPlayerManager.instance.currentPosLight.light.enabled);
        Assert.True(Seat(3).head.timeImage.enabled);
        Assert.InRange(Seat(3).head.timeImage.fillAmount, 0.6f, 0.67f);

        // The insurance button lives under GameSceneManager; after it the seat's bet reads 500.
        Click("GameSceneManager/safeButton");
        Assert.Equal("05SAFE", Command());
        Run(0.5f);
        Assert.Equal(500, Seat(3).head.betGold);
        // The split sends 05PTCS3, giving rows worth 11 and 10.
        Click(Panel + "operateButtons/splitButton");
        Assert.Equal("05PTCS3", Command());
        Run(1f);
        Assert.Equal("11", Points(3));
        Assert.Equal("10", Points(3, Seat(3).pokersSet.point2));
        // A hit sends 05GANC3, and the first row reads 18 afterwards.
        Click(Panel + "operateButtons/givePokerButton");
        Assert.Equal("05GANC3", Command());
        Run(1f);
        Assert.Equal("18", Points(3));
        Push(BlackJackGameDataSocketHandler.GAME_OPERATE_BUTTONS, "{\"canDouble\":0,\"canSplit\":0,\"canSafe\":0}");
        Click(Panel + "operateButtons/stopButton");
        Assert.Equal("05STOP", Command());
        // The sleep gives the server time to answer the stop before more frames run.
        Thread.Sleep(100);
        Run(0.3f);
        // With double enabled again, its button sends 05DBTM.
        Push(BlackJackGameDataSocketHandler.GAME_OPERATE_BUTTONS, "{\"canDouble\":1,\"canSplit\":0,\"canSafe\":0}");
        Click(Panel + "operateButtons/doubleButton");
        Assert.Equal("05DBTM", Command());
    }

    /// <summary>
    /// Counts the gold-change widgets under a seat whose added or subtracted text matches. The
    /// tests expect exactly 1, so an amount shown twice fails them.
    /// </summary>
    static int Changes(int pos, string text)
    {
        int n = 0;
        foreach (BJGoldChange change in Seat(pos).GetComponentsInChildren<BJGoldChange>())
            n += change.addGolds.text == text || change.jianGolds.text == text ? 1 : 0;
        return n;
    }

    [Fact]
    public void ResultsShowTheHandTypesPayTheSeatsAndTheBankersResultOnce()
    {
        const int Msg = BlackJackGameDataSocketHandler.ROOM_GAME_MSG, NewCard = BlackJackGameDataSocketHandler.GAME_NEW_CARD, Stop = BlackJackGameDataSocketHandler.GAME_STOP_CARD;
        // A player banker with 500,000 joins at seat 0, and another player joins at seat 4.
        Push(Msg, "{\"type\":0,\"username\":\"carl\",\"nickname\":\"Carl\",\"nCoins\":500000,\"nPos\":0,\"nVip\":0,\"userid\":1004}");
        Push(Msg, "{\"type\":0,\"username\":\"dora\",\"nickname\":\"Dora\",\"nCoins\":9000,\"nPos\":4,\"nVip\":0,\"userid\":1005}");
        SitAt(3);
        Deal("d1", "sK", "c9", "h9", "c9", "h9", "s5", "h6", "c2", "d3", "s1", "hK");
        // Insurance of 500 shows −500 once at seat 3 and +500 once at the banker.
        Push(BlackJackGameDataSocketHandler.GAME_BUY_INSURANCE, "{\"Result\":0,\"nPos\":3,\"username\":\"" + UserData.username + "\",\"nCoins\":500}");
        Push(BlackJackGameDataSocketHandler.GAME_GIVE_CARD, "{\"nPos\":2,\"pTime\":15,\"costTime\":0,\"split\":0}");
        Assert.Equal(1, Changes(3, "-500"));
        Assert.Equal(1, Changes(0, "+500"));
        Push(NewCard, "{\"Result\":0,\"nPos\":2,\"cardArr\":\"sK\",\"split\":0,\"CardType\":1}");
        // Doubling draws one card to make 21, marks the hand as doubled, and sets the bet to
        // 1,000.
        Push(BlackJackGameDataSocketHandler.GAME_SOMEBODY_DOUBLE, "{\"Result\":0,\"nPos\":3,\"cardArr\":\"dK\",\"nCoins\":1000}");
        foreach (string card in new[] { "h2", "s3", "d4" })
            Push(NewCard, "{\"Result\":0,\"nPos\":4,\"cardArr\":\"" + card + "\",\"split\":0,\"CardType\":" + (card == "d4" ? 3 : 0) + "}");
        Run(1f);
        Assert.Equal("21", Points(3));
        Assert.NotNull(Seat(3).pokersSet.transform.Find("BJGameDoubleTitle(Clone)"));
        Assert.Equal(1000, Seat(3).head.betGold);
        foreach (int pos in new[] { 2, 3, 4 })
            Push(Stop, "{\"nPos\":" + pos + ",\"split\":0}");
        // The banker's stop with cardType 4 ends the hands; with the card types above it brings up
        // the three animations and, after 2 s, flags 1, 3 and 4.
        Push(Stop, "{\"nPos\":5,\"split\":0,\"part\":1,\"cardType\":4}");
        Transform anims = BJPlayerManager.instance.anim_3dParent;
        Assert.NotNull(anims.Find("Explosion(Clone)"));
        Assert.NotNull(anims.Find("FiveDragon(Clone)"));
        Assert.NotNull(anims.Find("BlackKnight(Clone)"));
        Run(2f);
        Assert.Equal("pokerFlag_1", Seat(2).pokersSet.flag1.GetComponent<Image>().sprite.name);
        Assert.Equal("pokerFlag_3", Seat(4).pokersSet.flag1.GetComponent<Image>().sprite.name);
        Assert.Equal("pokerFlag_4", Seat(5).pokersSet.flag1.GetComponent<Image>().sprite.name);

        // Seat 2 loses 1,000 and seat 4 wins 1,500. psafe's third entry pays seat 3's insurance,
        // +1,000, and the banker's −500 shows once while its gold label stays 500,000.
        Push(BlackJackGameDataSocketHandler.GAME_RESULT, "{\"BossGolds\":-500,\"psafe\":[\"0\",\"0\",\"1000\",\"0\",\"0\"],\"Info\":[" +
            "{\"nPos\":2,\"nPosGolds\":-1000,\"split\":0,\"blink\":0},{\"nPos\":3,\"nPosGolds\":-1000,\"split\":0,\"blink\":0},{\"nPos\":4,\"nPosGolds\":1500,\"split\":0,\"blink\":0},{\"nPos\":5,\"nPosGolds\":0,\"split\":0,\"blink\":0}]}");
        Assert.Equal(1, Changes(2, "-1,000"));
        Assert.Equal(1, Changes(4, "+1,500"));
        Assert.Equal(1, Changes(3, "+1,000"));
        Assert.Equal("2,000", BJGameSelfManager.instance.recordText.text);
        Assert.Equal(1, Changes(0, "-500"));
        Assert.Equal("500,000", Seat(0).head.goldText.text);

        // When the player banker leaves, seat 0 goes back to the system banker.
        Push(Msg, "{\"type\":2,\"username\":\"carl\",\"nPos\":0}");
        Assert.True(Seat(0).isSystemBanker);
    }

    [Fact]
    public void AQueuedSplitSentOnTheTurnLeavesTheButtonsLockedUntilTheServerAnswers()
    {
        SitAt(3);
        Deal("d1", "b", "c9", "h9", "c1", "d5", "s8", "h8", "s5", "h6", "s1", "hK");
        Push(BlackJackGameDataSocketHandler.GAME_OPERATE_BUTTONS, "{\"canDouble\":1,\"canSplit\":1,\"canSafe\":0}");
        BJGameOperateButtonsManager buttons = BJGameSelfManager.instance.operateButtonsManager;
        Click(Panel + "operateButtons/splitButton");
        // perOptID 2 records the split waiting for the server's answer.
        Assert.Equal(2, buttons.perOptID);
        // One frame is handled a frame, so the server's answer to the split comes after this check.
        server.Push("table", BlackJackGameDataSocketHandler.GAME_OPERATE_BUTTONS.ToString(), "{\"canDouble\":1,\"canSplit\":1,\"canSafe\":0}");
        // Waits until the queued operation clears, then the turn's buttons must stay inactive.
        Run(() => buttons.perOptID == -1);
        Assert.Equal("05PTCS3", Command());
        Assert.False(buttons.givePokerButton.isActive);
        Assert.False(buttons.splitButton.isActive);
    }

    [Fact]
    public void ATieGivesTheStakeBackAndAnotherWhoTookALeaversSeatKeepsIt()
    {
        SitAtThreeAndBetAThousand();
        Assert.Equal("99,000", Seat(3).head.goldText.text);
        // A result of 0 is a tie: the 1,000 stake comes back, 99,000 → 100,000.
        Push(BlackJackGameDataSocketHandler.GAME_RESULT, "{\"BossGolds\":0,\"psafe\":[\"0\",\"0\",\"0\",\"0\",\"0\"],\"Info\":[{\"nPos\":3,\"nPosGolds\":0,\"split\":0,\"blink\":0}]}");
        Assert.Equal("100,000", Seat(3).head.goldText.text);

        Push(BlackJackGameDataSocketHandler.ROOM_GAME_MSG, "{\"type\":0,\"username\":\"carl\",\"nickname\":\"Carl\",\"nCoins\":9000,\"nPos\":2,\"nVip\":0,\"userid\":1004}");
        // A new player takes seat 2, then the leave message of the seat's earlier player arrives;
        // the newcomer must keep the seat.
        Push(BlackJackGameDataSocketHandler.ROOM_GAME_MSG, "{\"type\":2,\"username\":\"anna\",\"nPos\":2}");
        Assert.Equal("carl", Seat(2).player.username);
    }

    [Fact]
    public void AJackpotAboveTheIntRangeIsShown()
    {
        // lchip 3,000,000,000 exceeds int.MaxValue (2,147,483,647), and lotteryValue must still
        // hold it exactly.
        Push(BlackJackGameDataSocketHandler.ROOM_INFO, "{\"lottery\":100,\"nRoomId\":\"1\",\"nRoomIdx\":1,\"nTableId\":3,\"lchip\":3000000000,\"bosschip\":0,\"nNowTime\":0,\"nCloseTime\":0,\"open\":0,\"opentime\":0,\"closetime\":0}");
        Assert.Equal(3000000000L, BJGameSelfManager.instance.lotteryValue);
    }

    [Fact]
    public void PingIsAnsweredAndTheReturnButtonLeavesTheTableForTheLogin()
    {
        bool pinged = false;
        // The ping carries the client's systime, and a later handler may add to the same event.
        server.Received += (socket, command) => pinged |= command.StartsWith("01PING" + Cyrador.Game.HallInfo.instance.systime);
        // 35 frames of 1 s each give 35 s of game time, enough for a ping to go out; the sleeps
        // give the server time to answer it.
        for (int i = 0; i < 35; i++, Thread.Sleep(2))
            Engine.Frame(1f);
        Assert.True(pinged);
        // Answered pings leave no loading overlay.
        Assert.True(BJPlayerManager.gameloadObj == null);

        Click(Panel + "Toolbar/menuButt");
        // Returning goes through the menu and a confirming box.
        Click("Canvas/menuContrals(Clone)/NormRoompanel/returnButt");
        Click("Canvas/FPAlertDialog(Clone)/OkButt");
        Run(0.1f);
        Assert.NotEqual("loadScene", Application.loadedLevelName);
    }

    [Fact]
    public void PointsCountAcesAsOneAndOneAceAsElevenWhileThatStaysUnder21()
    {
        SitAt(3);
        // Aces count 1, and one may count 11 while the total stays under 21. Seat 2 has 1+6 = 7 or
        // 17, and seat 3's two aces give 2 or 12.
        Deal("d1", "b", "c9", "h9", "c1", "h6", "s1", "d1", "s5", "h6", "s1", "hK");
        Assert.Equal("1/11", Points(0));
        Assert.Equal("7/17", Points(2));
        Assert.Equal("2/12", Points(3));
        Assert.Equal("21", Points(5));
        Push(BlackJackGameDataSocketHandler.GAME_NEW_CARD, "{\"Result\":0,\"nPos\":2,\"cardArr\":\"h9\",\"split\":0,\"CardType\":0}");
        Push(BlackJackGameDataSocketHandler.GAME_NEW_CARD, "{\"Result\":0,\"nPos\":3,\"cardArr\":\"d9\",\"split\":0,\"CardType\":0}");
        Run(0.5f);
        // A 9 makes seat 2 either 16 or 26, and 26 is over 21, so only 16 shows; seat 3 gets 2+9 =
        // 11 or 12+9 = 21, so 21 shows.
        Assert.Equal("16", Points(2));
        Assert.Equal("21", Points(3));
    }

    [Fact]
    public void SplitMakesTwoRowsWithTheirOwnPointsStakesTheBetAgainAndPlaysTheFirstRow()
    {
        SitAtThreeAndBetAThousand();
        Push(BlackJackGameDataSocketHandler.GAME_OPERATE_BUTTONS, "{\"canDouble\":1,\"canSplit\":1,\"canSafe\":0}");
        Push(BlackJackGameDataSocketHandler.GAME_OPERATE_BUTTONS, "{\"canDouble\":1,\"canSplit\":1,\"canSafe\":0}");
        Click(Panel + "operateButtons/splitButton");
        Assert.Equal("05PTCS3", Command());
        Run(1f);
        BJGamePokersSet set = Seat(3).pokersSet;
        Assert.Equal(2, set.line1Pokers.Count);
        Assert.Equal(2, set.line2Pokers.Count);
        Assert.Equal("11", Points(3));
        Assert.Equal("10", Points(3, set.point2));
        // The split stakes the 1,000 again, giving a bet of 2,000 and 98,000 left. The second
        // row's first card is masked while the first row plays.
        Assert.Equal(2000, Seat(3).head.betGold);
        Assert.Equal("98,000", Seat(3).head.goldText.text);
        Assert.True(((GameObject)set.line2Pokers[0]).GetComponent<BJGamePoker>().mask.activeSelf);
        Assert.False(((GameObject)set.line1Pokers[0]).GetComponent<BJGamePoker>().mask.activeSelf);
    }

    [Fact]
    public void ChipsAboveTheGoldDoNothingAndABetTheServerRefusesComesBack()
    {
        SitAt(3);
        // The local seat is given 3,000. Chip 3 (1,000) is accepted, and chip 4 costs more than
        // the 2,000 left, so it does nothing.
        Push(BlackJackGameDataSocketHandler.ROOM_PLAYERS_LIST, "[{\"username\":\"" + UserData.username + "\",\"nCoins\":3000,\"nuid\":1001,\"nickname\":\"me\",\"nPos\":3,\"nVip\":0}]");
        Click(Panel + "BetButtParent/BJGameChipButton_3(Clone)/butt");
        Click(Panel + "BetButtParent/BJGameChipButton_4(Clone)/butt");
        Assert.Equal(1000, Seat(3).head.betGold);
        Assert.Equal("2,000", Seat(3).head.goldText.text);

        // Refusal result 3 returns the stake (3,000, bet 0) and lets the player bet again.
        Push(BlackJackGameDataSocketHandler.GAME_SOMEBODY_BET, "{\"result\":3,\"nPos\":3,\"nBet\":1000}");
        Run(1f);
        Assert.Equal("3,000", Seat(3).head.goldText.text);
        Assert.Equal(0, Seat(3).head.betGold);
        Assert.True(BJGameSelfManager.instance.Self_WaitBet);
    }

    [Fact]
    public void OnceBettingClosesChipsBetNothingAndALateBetIsRefused()
    {
        SitAt(3);
        // roomState 3 ends betting, so chips cost nothing, and a late refused bet shows a board
        // without changing the gold.
        Push(BlackJackGameDataSocketHandler.GAME_STATUS, "{\"roomState\":3}");
        Assert.False(BJGameSelfManager.instance.Self_WaitBet);
        Click(Panel + "BetButtParent/BJGameChipButton_2(Clone)/butt");
        Assert.Equal(0, Seat(3).head.betGold);
        Assert.Equal("100,000", Seat(3).head.goldText.text);

        Push(BlackJackGameDataSocketHandler.GAME_SOMEBODY_BET, "{\"result\":1,\"nPos\":3,\"nBet\":500}");
        Assert.NotNull(GameObject.Find("Canvas/GameIPHONEMessageShowBoard(Clone)"));
        Assert.Equal("100,000", Seat(3).head.goldText.text);
    }

    [Fact]
    public void ARoundEndingWithTheBankersCardFaceDownLeavesTheNextDealWhole()
    {
        // The banker's second card is "b" when roomState 1 ends the round; the next deal must
        // still show two banker cards and 5.
        Deal("d9", "b", "c9", "h9", "c1", "d5", "s8", "h8", "s5", "h6", "s1", "hK");
        Push(BlackJackGameDataSocketHandler.GAME_STATUS, "{\"roomState\":1}");
        Run(1f);
        Deal("d5", "b", "c9", "h9", "c1", "d5", "s8", "h8", "s5", "h6", "s1", "hK");
        Assert.Equal(2, Seat(0).pokersSet.line1Pokers.Count);
        Assert.Equal("5", Points(0));
    }

    [Fact]
    public void TheServersKickSendsThePlayerOut()
    {
        // A kick frame from the server sends the player out, so the scene is not loadScene.
        Push(BlackJackGameDataSocketHandler.ROOM_KICK, "{\"result\":0,\"nMoney\":2500}");
        Run(0.1f);
        Assert.NotEqual("loadScene", Application.loadedLevelName);
    }

    /// <summary>A table server that takes the client's commands and answers nothing, not even pings.</summary>
    static ConcurrentQueue<string> SilentServer()
    {
        var heard = new ConcurrentQueue<string>();
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Clearing the room services leaves this listener as the only address the client can
        // reconnect to.
        RoomData.roomServices.Clear();
        RoomData.roomServices.Add(new RoomServiceInfo("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
        // A background thread, so its endless loop cannot keep the test process alive.
        new Thread(() =>
        {
            var buffer = new byte[4096];
            while (true)
            {
                // One client at a time: a reconnect comes after the last connection broke.
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                        for (int n; (n = client.GetStream().Read(buffer, 0, buffer.Length)) > 0;)
                            foreach (string command in Encoding.UTF8.GetString(buffer, 0, n).Split('\0', StringSplitOptions.RemoveEmptyEntries))
                                heard.Enqueue(command);
                }
                catch (System.IO.IOException) { }
            }
        }) { IsBackground = true }.Start();
        return heard;
    }

    [Fact]
    public void TwoMissedPongsBreakTheSocketAndItReconnectsToTheRoom()
    {
        ConcurrentQueue<string> heard = SilentServer();
        // testBreak drops the current socket, so the client reconnects to the listener and sends
        // its connect first.
        GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().testBreak();
        Run(() => heard.Count == 1);
        // Each 1 s frame lets ping time pass. Two unanswered pings break the socket and a second
        // connect follows, within at most 60 frames.
        for (int i = 0; i < 60 && heard.Count < 4; i++, Thread.Sleep(5))
            Engine.Frame(1f);
        Assert.Equal(new[] { "01CONN" + UserData.pkey + "|1", "01PING", "01PING", "01CONN" + UserData.pkey + "|1" },
            System.Linq.Enumerable.Select(heard, c => c.StartsWith("01PING") ? "01PING" : c));
    }

    [Fact]
    public void ADuelTableReconnectsWithTheRoomsKey()
    {
        ConcurrentQueue<string> heard = SilentServer();
        // The duel flag is static, so it is set only for the reconnect and reset before the
        // assertion; the connect still carries the pkey and "|1".
        DownloadGameResources.GamblersDuel = true;
        GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().testBreak();
        Run(() => heard.Count == 1);
        DownloadGameResources.GamblersDuel = false;
        Assert.Equal("01CONN" + UserData.pkey + "|1", System.Linq.Enumerable.Single(heard));
    }
}
