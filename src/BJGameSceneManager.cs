/*
 * Acts as the scene-level entry point for blackjack room messages. Each public handle* method
 * takes a JSON string and decodes it with MiniJSON. It then forwards the work to the
 * BJPlayerManager and BJGameSelfManager components on the same GameObject, or drives room UI
 * itself. Start picks which entry packet to send, and handleRoomInfo then sets the room mode flags
 * (is_EnterBastRoom and DownloadGameResources.GamblersDuel) that later handlers and SendSocket
 * read. gameStatus keeps the last room state so that seat switches and betting handlers can act on
 * it. Most visual sequences are nested DOTween OnComplete callbacks and FrameDelayCall timers, and
 * all tweens are cleared in OnDestroy.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Cyrador.Game;

public class BJGameSceneManager : MonoBehaviour
{

    /// <summary>
    /// Stays -1 until handleRoomInfo sees a room index of 10 or more; it then holds that index.
    /// </summary>
    public int BastRoomidx = -1;

    /// <summary>
    /// Lets handleInGame show only one dialog that leads back to the hall. handleInGame sets it to
    /// false when it shows the dialog, and resultErrorToHall sets it back to true at its end.
    /// </summary>
    private bool is_ExitHall = true;

    /// <summary>
    /// Numeric room states as sent in the roomState field. gameStatus stores the raw int and
    /// compares it against casts of these members, so each member must keep its number.
    /// </summary>
    public enum GameStatus
    {

        GS_INVALID = 0,
        GS_RIFF = 1,
        GS_BET = 2,
        GS_BETWAIT = 3,
        GS_DEALCARD = 4,
        GS_SAFE = 5,
        GS_GIVECARD = 6,
        GS_DOUBLE = 7,
        GS_RESULT = 8,
        GS_OFFLINE = 9,
    }

    /// <summary>
    /// Raw roomState from the last handleGameStatus call; it starts as 0, which is GS_INVALID.
    /// handleSwitchSeat returns a pending bet only while this equals GS_BET.
    /// </summary>
    public int gameStatus = 0;

    /// <summary>
    /// Both managers are fetched in Start from this same GameObject, so any handler that forwards
    /// to them needs Start to have run first.
    /// </summary>
    BJPlayerManager       playerManager;
    BJGameSelfManager     selfManager;
    public BJGameWaitProgressController waitProgressController;
    public Text roomName;

    /// <summary>
    /// Ticket price read from the room info field "lottery"; BuyLottery subtracts it from the shown
    /// chips when the purchase succeeds.
    /// </summary>
    public int lottery;
    public GameObject beDealer;
    public GameObject LottoPanel2;

    /// <summary>
    /// Static handle set in Awake; handleBettingWait and handleBetWait return early while it is
    /// null, and handleBeBanker and handleRoomInfo reach fields through it.
    /// </summary>
    public static BJGameSceneManager intance = null;
    public GameObject BastCountdown;

    bool _is_EnterBastRoom;
    /// <summary>
    /// Logs every write. In the shown code it is only ever set to true, in handleRoomInfo, so once
    /// a bust room is entered it stays true for this object. requireCloseTime reads the backing
    /// field directly.
    /// </summary>
    public bool is_EnterBastRoom
    {
        get { return _is_EnterBastRoom; }
        set
        {
            _is_EnterBastRoom = value;
            Debuger.Log("-----_is_EnterBastRoom-------" + _is_EnterBastRoom);
        }
    }
    public GameObject PreferChipButt;
    public Text sysGold_lab;
    public Image BustSprite;
    long _sysGolds = 0;
    
    /// <summary>
    /// Clamps zero and negative values to 0 before storing, then writes the formatted number to the
    /// label if one is assigned. For example, assigning -500 stores 0 and shows 0. handleRoomInfo
    /// feeds it from the bosschip field.
    /// </summary>
    public long sysGolds
    {
        get
        {
            return _sysGolds;
        }
        set
        {
            if (value <= 0)
            {
                value = 0;
            }
            _sysGolds = value;
            if (sysGold_lab != null)
            {
                sysGold_lab.text = NumberUtil.formatAddDou(_sysGolds.ToString());
            }
        }
    }


    public GameObject bastButt;

    /// <summary>
    /// Set to true by the bust-room dismiss message and the bust game-over message when their
    /// result is 0; no shown code sets it back to false.
    /// </summary>
    public bool is_stopReconnect;

    public GameObject PreferValuePanel;

    //表情动画
    private GameObject currEmoAnim;

    /// <summary>
    /// Registers the static instance in Awake, so it is available to other components before any
    /// Start runs.
    /// </summary>
    void Awake()
    {
        intance = this;
    }

    /// <summary>
    /// Fetches both manager components, starts the background music, records the rating preference,
    /// and then sends the entry packet through SendSocket.
    /// </summary>
    void Start()
    {

        playerManager = this.gameObject.GetComponent <BJPlayerManager>();
        selfManager   = this.gameObject.GetComponent <BJGameSelfManager>();
        SoundsManager.PlayGameBg();
        // PlayerPrefs.GetInt returns 0 for a key that was never stored, so this writes 1 the first
        // time only.
        int fiveFlag = PlayerPrefs.GetInt("fiveStarRate");
        if (fiveFlag == 0)
        {
            PlayerPrefs.SetInt("fiveStarRate", 1);
        }
        SendSocket();
    }

    /// <summary>
    /// Sends one of three entry requests in priority order: the bust-room request when
    /// HallRoomManger.BastRoomHash is flagged, then the gamblers-duel request, otherwise the normal
    /// request. Each branch looks up the "Socket" GameObject and its BlackJackSocketHandler at call
    /// time. The loading clone is started after the request is sent.
    /// </summary>
    public void SendSocket()
    {

        // Convert.ToBoolean turns a null entry into false, so a hash without the flag falls
        // through to the other branches.
        bool is_bastRoom = System.Convert.ToBoolean(HallRoomManger.BastRoomHash["isBastRoom"]);
        if (is_bastRoom)
        {
            Debuger.LogError("进入爆庄房间******");
            int _bastRoomidx = System.Convert.ToInt32(HallRoomManger.BastRoomHash["roomidx"]);
            GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().autoSendBastPkey(_bastRoomidx);
        }
        else if (DownloadGameResources.GamblersDuel)
        {
            Debuger.LogError("进入赌神对决房间******");
            GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().GamblersDuelSendPkey();
        }
        else
        {
            Debuger.LogError("进入21点普通房间******");
            GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().autoSendPkey();
        }
        BJPlayerManager.cloneloading();

    }

    public void handlePlayersList(string playerJsonStr)
    {
        playerManager.handlePlayersList(playerJsonStr);
    }

    public void handleDismissData(string data)
    {
        playerManager.handleDismissMsg(data);
    }

    /// <summary>
    /// Accepts the result under either "result" or "Result"; with neither key it stays -1. On
    /// result 0 the player is moved to nPos. If the player moving is the local one during betting,
    /// the uncommitted bet is first returned to the shown gold and the chip buttons are restored.
    /// Outside duel mode a message key follows from the result; in duel mode no message is shown
    /// and seat objects are hidden after the move.
    /// </summary>
    public void handleSwitchSeat(string switchSeatStr)
    {

        Hashtable responeData = MiniJSON.jsonDecode(switchSeatStr) as Hashtable;

        if (responeData == null)
            return;
        int result = -1;
        if (responeData.Contains("result"))
            result = Convert.ToInt32(responeData["result"]);
        else if (responeData.Contains("Result"))
            result = Convert.ToInt32(responeData["Result"]);
        // Stays -1 unless result is 0, because only that branch reads nPos.
        int npos = -1;
        if (result == 0)
        {

            string username = responeData["username"].ToString();
            npos = Convert.ToInt32(responeData["nPos"]);

            // The refund uses selfBetTotal before it is zeroed on the next lines. Zeroing it first
            // would return nothing to the shown gold.
            if (UserData.username.Equals(username) && gameStatus == (int)GameStatus.GS_BET)
            {
                if (playerManager.getSelfGamePlayer() != null)
                {
                    playerManager.getSelfGamePlayer().updateGold(selfManager.selfBetTotal);
                }

                selfManager.selfBetTotal = 0;
                selfManager.switchButtonsShow(BJGameSelfManager.ButtonShow.BS_CHIPS);
                selfManager.okBetButton.SetActive(false);

            }

            playerManager.handleSwitchSeat(username, npos);
            if (DownloadGameResources.GamblersDuel)
            {
                BJPlayerManager.instance.hideAllSeatObj();
            }
        }

        if (!DownloadGameResources.GamblersDuel)
        {

            // Results 1 to 5 map directly to a text key; for example, result 3 shows
            // "switchSeatResult3". Result 0 is shown only to the player who moved, and only when
            // the new seat is 0 to 5.
            if (result >= 0 && result <= 5)
            {

                if (result == 0)
                {
                    string username = responeData["username"].ToString();
                    // This check compares against HallInfo.instance.player.username, while the
                    // refund check above compares against UserData.username.
                    if (username == HallInfo.instance.player.username && npos >= 0 && npos < 6)
                    {
                        GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("switchSeatResult" + result, ""));
                    }
                }
                else
                {
                    GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("switchSeatResult" + result, ""));
                }

            }
            else if (result == 6)
            {
                GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("standupMessage", ""));
            }
            else
            {
                GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("otherResult", ""));
            }
        }


    }

    /// <summary>
    /// Stores roomState and dispatches on it. GS_BET plays sounds, starts the countdown and may
    /// offer the preferential panel. GS_DEALCARD deals, settles pending bets and hides the buttons.
    /// GS_BETWAIT settles bets, GS_RIFF clears the round, and GS_RESULT flies the cards back.
    /// GS_SAFE, GS_GIVECARD and GS_DOUBLE only log, plus a sound for double, and GS_OFFLINE does
    /// nothing. Any value is stored even when no branch matches.
    /// </summary>
    public void handleGameStatus(string gameStatusStr)
    {
        Hashtable responeData = MiniJSON.jsonDecode(gameStatusStr) as Hashtable;

        if (responeData == null)
            return;

        gameStatus = Convert.ToInt32(responeData["roomState"]);

        if (gameStatus == (int)GameStatus.GS_BET)
        {
            SoundsManager.Bet_Down();
            SoundsManager.Start_Game();

            // costTime is the time already spent and totalTime is the full betting window; both
            // are passed on as (total, current).
            int costTime = Convert.ToInt32(responeData["costTime"]);
            int totalTime = Convert.ToInt32(responeData["totalTime"]);
            handleBettingWait(totalTime, costTime);

            // roomtype is used as a 1-based index into roomlist, so roomtype 2 reads roomlist[1];
            // a roomtype of 0 or less skips the check.
            int roomtype = HallInfo.instance.currentRoomInfo.roomtype;
            if(roomtype-1>=0)
            {
                int minBringChip = HallInfo.instance.roomlist[roomtype-1].minBringChip;
                // Gold in hand plus bank is compared with the room minimum. For example, 300 golds
                // plus 200 in the bank gives 500, which is below a minBringChip of 1000, so the
                // offer panel is requested.
                long currPlayerGold = HallInfo.instance.player.golds + HallInfo.instance.player.bank;
                if (currPlayerGold < minBringChip)
                {
                    clonePerferValuePanel();
                }
            }

           
        }
        else if (gameStatus == (int)GameStatus.GS_DEALCARD)
        {
            // Cards are dealt first, then handleBetWait confirms or returns the pending bet and
            // sets BS_STOPBET. The BS_NONE on the next line then replaces that button state.
            handleDealCard(gameStatusStr);
            handleBetWait(gameStatusStr);
             selfManager.switchButtonsShow(BJGameSelfManager.ButtonShow.BS_NONE);
        }
        else if (gameStatus == (int)GameStatus.GS_BETWAIT)
        {
            handleBetWait(gameStatusStr);
        }
        else if (gameStatus == (int)GameStatus.GS_RIFF)
        {
            handleRiff(gameStatusStr);
        }
        else if (gameStatus == (int)GameStatus.GS_SAFE)
        {
            Debuger.Log("++++++++++++++++++买保险++++++++++++++++++++++");
        }
        else if (gameStatus == (int)GameStatus.GS_OFFLINE)
        {

        }
        else if (gameStatus == (int)GameStatus.GS_GIVECARD)
        {
            Debuger.Log("++++++++++++++++++给牌++++++++++++++++++++++");

        }
        else if (gameStatus == (int)GameStatus.GS_DOUBLE)
        {
            Debuger.Log("++++++++++++++++++展示加倍++++++++++++++++++++++");
            SoundsManager.SMALL_NOTICE();
        }
        else if (gameStatus == (int)GameStatus.GS_RESULT)
        {
            Debuger.Log("++++++++++++++++++结果++++++++++++++++++++++");
            handleGameStatusResult();

        }



    }
    /// <summary>
    /// 加载优惠弹窗
    /// </summary>
    void clonePerferValuePanel()
    {
        if (PreferValuePanel == null)
        {
            string url = Configs.HttpServerUrl+"/main/ajax.php?ac=bankrupt&sk="+UserData.sessionKey+"&="+UnityEngine.Random.Range(1000, 10000);
            Debuger.LogError("PreferValuePanelUrl___" + Configs.HttpServerUrl + "/main/ajax.php?ac=bankrupt");
            BGHttpRequest.simpleRequest((object data) =>
            {
                if (data == null)
                {
                    return;
                }
                String str = data.ToString();
                Hashtable info = (Hashtable)MiniJSON.jsonDecode(str);
                int is_show = Convert.ToInt32(info["is_show"]);
                Debuger.LogError("PreferValuePanelUrl___"+ MiniJsonExtensions.toJson(info));
                if (is_show == 1)
                {
                    int countDown = Convert.ToInt32(info["count_down"]);
                    Hashtable data2 = (Hashtable)info["data"];
                    Hashtable chip1 = (Hashtable)data2["1"];
                    Hashtable chip2 = (Hashtable)data2["2"];
                    // Time left is the server countdown minus HallInfo's system time. For example,
                    // count_down 5000 with systime 4800 leaves 200, and the panel is shown. With
                    // systime 5000 nothing is shown, but HallInfo has already been updated.
                    int lastTime = countDown - HallInfo.instance.systime;
                    HallInfo.instance.CountDown = countDown;
                    HallInfo.instance.PreferHash1 = chip1;
                    HallInfo.instance.PreferHash2 = chip2;
                    Debuger.LogError(HallInfo.instance.systime+ "/lasttime__"+ lastTime);


                    if (lastTime > 0)
                    {
                        GameObject Panel = GameObject.Find("Canvas/GamePanel");
                        PreferValuePanel = FPanelHelper.CloneObj(Panel.transform, "HallPreferentialValuePanel");
                        RectTransform rect = PreferValuePanel.GetComponent<RectTransform>();
                        rect.sizeDelta = new Vector2(UGUI_RootHelper.intance.mRootWidth, UGUI_RootHelper.intance.mRootHight);
                        PreferValuePanel.GetComponent<BJPreferentialValuePanel>().setInfo(countDown, chip1, chip2);
                    }
                }

            }, BGHttpRequest.RequestType.TEXT, url, false);
        }
    }
    //  玩家可以下注状态
    public void handleBettingWait(int totalTime, int currentTime)
    {

        if (intance == null)
        {
            return;
        }

        waitProgressController.startCount(totalTime, currentTime);
        if (BJPlayerManager.selfPlayer.pos >= 0 && BJPlayerManager.selfPlayer.pos < 6)
        {
            selfManager.switchButtonsShow(BJGameSelfManager.ButtonShow.BS_CHIPS);
        }

        if (BJPlayerManager.selfPlayer.pos > 0 && BJPlayerManager.selfPlayer.pos < 6)
        {
            BJGameSelfManager.instance.Self_WaitBet = true;
            // The remaining time is total minus elapsed; for example, a window of 15 with 5 spent
            // schedules the OK button in 10.
            selfManager.startInvokeOkButton(totalTime - currentTime);

            Debuger.Log("selfManager .selfBetTotal==>" + selfManager.selfBetTotal);

            // Only a partial bet is returned. With LessBet 100, a bet of 50 is returned after 0.5
            // seconds, a bet of 0 is left alone, and a bet of 100 is kept.
            if (selfManager.selfBetTotal < Cyrador.Game.HallInfo.instance.currentRoomInfo.LessBet && selfManager.selfBetTotal > 0)
            {
                selfManager.DeleteOkButton();

                FrameDelayCall.AddTime(
                    delegate
                    {
                       playerManager.getSelfGamePlayer().chipsToSelf();
                       playerManager.getSelfGamePlayer().updateGold(selfManager.selfBetTotal);

                    }
                  , 0.5f);
            }

            BJGameBetController.intance.enableBetButton(true);
        }
        else
        {
            selfManager.switchButtonsShow(BJGameSelfManager.ButtonShow.BS_NONE);
        }

    }

    public void handleDealCard(string dealCardStr)
    {
        playerManager.handleDealCard(dealCardStr);
    }

    public void handleSomebodyBet(string betStr)
    {
        playerManager.handleSomebodyBet(betStr);
    }

    public void handleGiveCard(string givecardStr)
    {
        playerManager.handleGiveCard(givecardStr);
    }

    /// <summary>
    /// Stops the countdown animation. For seats 1 to 5, a positive bet below LessBet is returned
    /// after 0.5 seconds and a bet at or above LessBet is confirmed through okBetButtonClicked. A
    /// zero bet triggers neither. The stop-bet buttons are then shown. The string argument is not
    /// read.
    /// </summary>
    public void handleBetWait(string gameStatusStr)
    {
        if (intance == null)
        {
            return;
        }

        waitProgressController.doneAnimation();

        if ((BJPlayerManager.selfPlayer.pos > 0 && BJPlayerManager.selfPlayer.pos < 6)) //limit to user self
        {
            //若押注小于起押金额则自动取消押注
            if (selfManager.selfBetTotal < Cyrador.Game.HallInfo.instance.currentRoomInfo.LessBet && selfManager.selfBetTotal > 0)
            {
                selfManager.DeleteOkButton();
                // The delegate reads selfBetTotal when it runs 0.5 seconds later, not at
                // scheduling time, so a change made in between affects the gold shown.
                FrameDelayCall.AddTime(
                    delegate
                    {
                        playerManager.getSelfGamePlayer().chipsToSelf();
                        playerManager.getSelfGamePlayer().updateGold(selfManager.selfBetTotal);

                    }
                            , 0.5f);
            }
            else if (selfManager.selfBetTotal >= Cyrador.Game.HallInfo.instance.currentRoomInfo.LessBet && selfManager.selfBetTotal > 0)
            {
                selfManager.okBetButtonClicked();
            }
            selfManager.switchButtonsShow(BJGameSelfManager.ButtonShow.BS_STOPBET);
        }

    }

    public void handleOperateButtonsShow(string operateStr)
    {
        selfManager.handleOperateButtonsShow(operateStr);
    }

    public void handleGameMsg(string someBodyInRoomStr)
    {

        playerManager.handleGameMsg(someBodyInRoomStr);


    }

    /// <summary>
    /// Ignores its argument and clears the per-round player data.
    /// </summary>
    public void handleRiff(string riffStr)
    {

        playerManager.cleanDataForNextRound();

    }

    public void handleSplitCard(string splitCardStr)
    {
        playerManager.handleSplitCard(splitCardStr);
    }

    public void handleResult(string resultStr)
    {
        playerManager.handleResult(resultStr);
    }

    public void handleBuyInsurance(string buyInsuranceStr)
    {
        playerManager.handleBuyInsurance(buyInsuranceStr);
    }

    public void handleNewCard(string newCardStr)
    {
        playerManager.handleNewCard(newCardStr);
    }

    public void handleInitGameStatus(string roomInfoStr)
    {

        playerManager.handleInitGameStatus(roomInfoStr);

    }

    /// <summary>
    /// Converts exp, levelup and username, but only logs the raw message when the username is the
    /// local player's. A conversion failure such as a non-numeric exp is caught and logged, so the
    /// method never throws for bad field values.
    /// </summary>
    public void handleExpData(string msgdata)
    {

        Hashtable responeData = MiniJSON.jsonDecode(msgdata) as Hashtable;

        if (responeData == null)
        {
            return;
        }

        try
        {
            int exp = Convert.ToInt32(responeData["exp"]);
            int levelup = Convert.ToInt32(responeData["levelup"]);
            string username = Convert.ToString(responeData["username"]);
            int blink = 0;
            if (username == Cyrador.Game.HallInfo.instance.player.username)
            {
                Debuger.Log("_________handleExpData_______" + msgdata);
            }
        }
        catch (Exception)
        {
            Debuger.LogError("argumentnullexception:Argument cannot be null");
        }
    }

    /// <summary>
    /// An nState of 0 means play an emote. Any previous emote is destroyed first, then the prefab
    /// is loaded by type. Type 0 is a plain emote with a pop-in that is removed after one second.
    /// Types 7 and 8 are GifTexture animations that are removed when playback ends. Any other type
    /// returns after the old emote is gone. The new object goes under GamePanel and is placed
    /// relative to the seat position of nSeat.
    /// </summary>
    public void handleEmoData(string msgData)
    {
        if (string.IsNullOrEmpty(msgData)) return;
        Hashtable jsonInfo = MiniJSON.jsonDecode(msgData) as Hashtable;

        if (jsonInfo == null)
        {
            return;
        }

        Debuger.Log("handleEmoData==>" + MiniJsonExtensions.toJson(jsonInfo));

        int nState = int.Parse(jsonInfo["nState"].ToString());

        int pos = BJPlayerManager.instance.getPos((string)jsonInfo["username"]);

        // A non-zero nState for a seated sender shows the error. For example, nState 2 at pos 3
        // shows emoError, while nState 2 from an unknown sender (pos -1) passes this check, fails
        // the nState test below, and does nothing.
        if (pos != -1 && nState != 0)
        {
            GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("emoError", ""));
            return;
        }

        if (nState == 0)
        {
            if (currEmoAnim != null)
            {
                GameObject.Destroy(currEmoAnim);
                currEmoAnim = null;
            }
            int toSeat = int.Parse(jsonInfo["nSeat"].ToString());

            Transform parent = GameEmoManager.intance.transform;

            int nSmillieType = int.Parse(jsonInfo["nSmillieType"].ToString());

            int nSmillieID = int.Parse(jsonInfo["nSmillieID"].ToString());

            string animResPath = string.Empty;

            //普通表情
            if (nSmillieType == 0)
            {
                animResPath = "EmoAnimPrefab/BJNewEmoObJ_" + nSmillieID;
                currEmoAnim = GameObject.Instantiate(Resources.Load(animResPath)) as GameObject;
                // The timer below takes this emote away, not a newer one that replaced it.
                GameObject emoAnim = currEmoAnim;

                // The plain emote grows to 1.3 over 0.2 seconds, returns to 1 over 0.1 seconds,
                // and is then removed after one more second.
                currEmoAnim.transform.DOScale(new Vector2(1.3f, 1.3f), 0.2f).OnComplete(delegate ()
                {
                    currEmoAnim.transform.DOScale(new Vector2(1f, 1f), 0.1f).OnComplete(delegate ()
                    {
                        FrameDelayCall.AddTime(delegate ()
                        {
                            if (currEmoAnim != null && currEmoAnim == emoAnim)
                            {
                                GameObject.DestroyImmediate(currEmoAnim);
                                currEmoAnim = null;
                            }
                        }, 1f);

                    });
                });
            }
            else if (nSmillieType == 7) //宣誓动画
            {
                animResPath = "EmoAnimPrefab/XuanWuEmo_" + nSmillieID;
                currEmoAnim = GameObject.Instantiate(Resources.Load(animResPath)) as GameObject;
            }
            else if (nSmillieType == 8) //魔法动画
            {
                animResPath = "EmoAnimPrefab/MoFaEmo_" + nSmillieID;
                currEmoAnim = GameObject.Instantiate(Resources.Load(animResPath)) as GameObject;
            }
            else
            {
                // No animation of another type.
                return;
            }

            // Assigning transform.parent keeps the world transform, so scale and local position
            // are set again right after.
            currEmoAnim.transform.parent = GameObject.Find("GamePanel").transform;
            // Takes the sibling index that the GameEmoManager object has among its own siblings,
            // which sets the draw order of the emote.
            currEmoAnim.transform.SetSiblingIndex(parent.GetSiblingIndex());
            currEmoAnim.transform.localScale = Vector3.one;
            Vector3 sPos = BJGameConfigs.getSeatPos(toSeat);
            if (nSmillieType != 0)
            {
                // GIF emotes sit 55 units left of the seat point; plain emotes sit 35 left and 40
                // up.
                currEmoAnim.transform.localPosition = new Vector3(sPos.x - 55, sPos.y, 0);
                currEmoAnim.GetComponent<GifTexture>().rate = 1.5f;
                // The play-end callback destroys whatever currEmoAnim holds when the animation
                // ends.
                currEmoAnim.GetComponent<GifTexture>()._playEndBack = delegate (GameObject _obj)
                {
                    GameObject.Destroy(currEmoAnim);
                    currEmoAnim = null;
                };
            }
            else
            {
                currEmoAnim.transform.localPosition = new Vector3(sPos.x - 35, sPos.y + 40, 0);
            }
        }
    }

    /// <summary>
    /// On result 0 the player is sent out of the game. The money field is read before that check
    /// (a message without it reads 0).
    /// </summary>
    public void handleKick(string msgBody)
    {
        if (string.IsNullOrEmpty(msgBody)) return;
        Hashtable info = MiniJSON.jsonDecode(msgBody) as Hashtable;

        int result = int.Parse(info["result"].ToString());

        int gold = Convert.ToInt32(info["nMoney"]);

        if (result == 0)
        {
            QuitGame();
        }
    }

    /// <summary>
    /// Messages where the local user is fUsername are ignored. Otherwise nrel 0 adds the name to
    /// the friend list and shows the success text with the URL-unescaped nickname, and nrel 1 does
    /// nothing. Values -1 to -4 show a text keyed by their absolute value; for example, -3 shows
    /// "beFriendResultM3". Values outside those ranges show nothing.
    /// </summary>
    public void handleFriend(string msgBody)
    {
        if (string.IsNullOrEmpty(msgBody)) return;

        Hashtable info = MiniJSON.jsonDecode(msgBody) as Hashtable;

        string fUsername = info["fusername"].ToString();
        int ntype = Convert.ToInt32(info["ntype"]);
        int nre = Convert.ToInt32(info["nrel"]);
        string username = info["username"].ToString();
        if (UserData.username.Equals(fUsername))
        {
        }
        else
        {
            if (nre == 0)
            {
                FPanelData.myFriendNames.Add(fUsername);
                GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("beFrientSuccessedHead", "") + " " + WWW.UnEscapeURL(info["fnickname"].ToString()));
            }
            else if (nre == 1)
            {
            }
            else if (nre >= -4 && nre <= -1)
            {
                GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("beFriendResultM" + Math.Abs(nre), ""));
            }
        }

    }

    //道具使用
    public void handleSomeBodyUseItem(string userItemStr)
    {
        Hashtable receiveData = MiniJSON.jsonDecode(userItemStr) as Hashtable;

        if (receiveData == null)
            return;

        string fromPlayerName = receiveData["fromname"].ToString();
        string toPlayerName = receiveData["toname"].ToString();
        int pid = Convert.ToInt32(receiveData["nPid"]);

        long bonusGolds = long.Parse(receiveData["nBonusChips"].ToString());//大整数

        int bonusCharm = Convert.ToInt32(receiveData["nBonusCharms"]);

        long priceGolds = Convert.ToInt64(receiveData["nPriceChips"]);//大整数

        playerManager.handleItemUse(fromPlayerName, toPlayerName, pid, bonusGolds, bonusCharm, priceGolds);
    }

    public void handleSomebodyDouble(string doubleStr)
    {
        playerManager.handleSomebodyDouble(doubleStr);
    }

    //广播所有的玩家方图的状态

    public void handleStopCard(string stopCardStr)
    {

        try
        {
            Hashtable messsage = MiniJSON.jsonDecode(stopCardStr) as Hashtable;
            int pos = Convert.ToInt32(messsage["nPos"]);
            int split = Convert.ToInt32(messsage["split"]);

            playerManager.handleSomeBodyStopCard(pos, split);

            if (messsage.ContainsKey("part"))
            {
                int part = Convert.ToInt32(messsage["part"]);
                int cardType = Convert.ToInt32(messsage["cardType"]);

                if (part == 1)
                {

                    if (cardType == 4 && (GameObject)BJPlayerManager.instance.seatList[pos] != null)
                    {
                        ((GameObject)BJPlayerManager.instance.seatList[pos]).GetComponent<BJGamePlayer>().createAnimation(cardType, split);
                    }
                }


            }
        }
        catch (Exception e)
        {
            Debuger.LogWarning(e.ToString());
        }
    }

    //进入房间时处于的状态
    public void handleInGame(string inGameStr)
    {

        Hashtable responeData = MiniJSON.jsonDecode(inGameStr) as Hashtable;

        if (responeData == null)
            return;

        int result = Convert.ToInt32(responeData["result"]);

        if (result == 0)
        {
            GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("BJRoomResult0", ""));
        }
        else if (result == 1)
        {
            FPAlertDialog.showDialog(this.gameObject, null, FPAlertDialog.AlertStyle.Message, LangPack.getLang("BJRoomResult" + result, ""), false);
        }
        else if (result > 1 && result <= 14)
        {
            if (is_ExitHall)
            {
                is_ExitHall = false;
                HallSceneManager.is_MoveBastRoom = false;
                FPAlertDialog.showDialog(this.gameObject, resultErrorToHall, FPAlertDialog.AlertStyle.Message, LangPack.getLang("BJRoomResult" + result, ""), true);
            }

        }
        else
        {
            if (is_ExitHall)
            {
                is_ExitHall = false;
                HallSceneManager.is_MoveBastRoom = false;
                FPAlertDialog.showDialog(this.gameObject, resultErrorToHall, FPAlertDialog.AlertStyle.Message, LangPack.getLang("inRoomResultX", ""), true);
            }

        }
    }


    //爆庄对战的解散消息
    public void handleBast_dismissAll(string msg)
    {
        Debuger.Log("handleBast_dismissAll=" + msg);
        Hashtable info = MiniJSON.jsonDecode(msg) as Hashtable;
        if (info == null)
        {
            return;
        }
        int result = Convert.ToInt32(info["result"]);
        long bosschip = System.Convert.ToInt64(info["bosschip"]);

        if (result == 0)
        {
            is_stopReconnect = true;
            if (bosschip <= 0)
            {
                DealerBustAnim();
            }
            else
            {
                FPAlertDialog.showDialog(this.gameObject, QuitBastGame, FPAlertDialog.AlertStyle.Message, Localization.instance.Get("bast_result1"), true);
            }
        }

    }
    //爆庄最后一盘的提示
    public void handleBastGameOver(string msg)
    {
        Hashtable info = MiniJSON.jsonDecode(msg) as Hashtable;
        if (info == null)
        {
            return;
        }
        int result = Convert.ToInt32(info["res"]);

        if (result == 0)
        {
            is_stopReconnect = true;
        }
        Debuger.Log("handleBastGameOver=" + msg + "/is_stopReconnect=" + is_stopReconnect);
    }
    //爆庄对战的一盘的提示
    public void handleBastLastRound(string msg)
    {
        Hashtable info = MiniJSON.jsonDecode(msg) as Hashtable;
        if (info == null)
        {
            return;
        }
        int result = Convert.ToInt32(info["res"]);
        if (result == 0)
        {
            GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("BJBastRoomOver", ""));
        }

    }

    //坐上庄家
    public void handleBeBanker(string beBankerStr)
    {

        Hashtable info = MiniJSON.jsonDecode(beBankerStr) as Hashtable;

        int result = Convert.ToInt32(info["result"]);

        BJGameBeBankerButton beBanker = intance.beDealer.GetComponent<BJGameBeBankerButton>();

        if (result == 0)
        {
            string username = info["username"].ToString();

            int npos = Convert.ToInt32(info["nPos"]);

            // If be dealer then stand up
            if (UserData.username.Equals(username))
            {
                beBanker.status = 1;

                GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("beBankerResult" + result, ""));
                BJGameSelfManager.instance.playerselfLeave(npos, false);

            }
        }
        else if (result >= 1 && result <= 2)
        {
            GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("beBankerResult" + result, ""));
        }
        else if (result == 3)
        {
            beBanker.status = 0;
        }
    }

    /// <summary>
    /// 加入房间失败退出游戏
    /// </summary>
    /// <param name="obj"></param>
    public void resultErrorToHall(GameObject obj)
    {
        if (Global.isInGame())//Global.isInGame()大厅中加入游戏返回闪退大厅
        {
            QuitGame();
        }
        else
        {
            GameObject.Find("Socket").GetComponent<ByteSocketHanler>().disconnectServer();//断开大厅
            
            GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().disconnect();//断开21点游戏
           
            GameObject.Destroy(GameObject.Find("Socket"));

            ByteSocketHanler.onlyone = null;
            BlackJackSocketHandler.onlyone = null;
            HallInfo.instance.onlineListSort.Clear();
            HallInfo.instance.roomlist.Clear();
            RoomData.roomServices.Clear();
            RoomData.chatServices.Clear();
            RoomData.channelsInfo.Clear();
            RoomData.selectRoom(-1);
            TableInfoItem.currentIndex = -1;
            Global.goToLogin();//游戏中段网大厅复活
        }
        is_ExitHall = true;
    }

    public void handleBankerCard(string bankerStr)
    {

        playerManager.handleBankerCard(bankerStr);
    }

    /// <summary>
    /// 进入房间方法2
    /// </summary>
    /// <param name="roomInfoStr"></param>
    public void handleRoomInfo(string roomInfoStr)
    {
        Debuger.LogError("+这里清空所有信息____+handleRoomInfo=" + roomInfoStr);

        Hashtable info = MiniJSON.jsonDecode(roomInfoStr) as Hashtable;


        if (info != null)
        {
            //赌神对决
            int _mlevel = 0;//赌神级别
            int _wins= 0;
            int _bosswins = 0; //庄家连赢多少局
            lottery = Convert.ToInt32(info["lottery"]);
            string roomid = Convert.ToString(info["nRoomId"]);
            Debug.LogError("Roomid___" + roomid);
            Debug.LogError("_____"+ HallInfo.instance.currentRoomInfo.roomid);
            HallInfo.instance.currentRoomInfo.roomid = roomid; //仍表示nRoomId
            int roomidx = Convert.ToInt32(info["nRoomIdx"]);
            HallInfo.instance.currentRoomInfo.roomidx = roomidx; //仍表示nRoomId
            // The room type is the last character of the room id; for example, an id ending in "3"
            // gives type 3.
            int roomType = Convert.ToInt32(roomid.Substring(roomid.Length - 1, 1));
            // Normal tables are numbered per room index in blocks of ten; for example, nRoomIdx 2
            // with nTableId 3 gives table 13.
            HallInfo.instance.currentRoomInfo.tableid = (roomidx - 1) * 10 + Convert.ToInt32(info["nTableId"]);
            roomName.text = Localization.instance.Get("roomType_" + roomType) + HallInfo.instance.currentRoomInfo.tableid;


            // A room index of 10 or more marks a bust room. There the table number is the raw
            // nTableId and the name is a suit name; for example, index 12, table 4 and type 3
            // shows the "heart" text, then 4.
            if (roomidx >= 10)
            {
                is_EnterBastRoom = true;
                BastRoomidx = roomidx;                
                HallInfo.instance.currentRoomInfo.tableid = Convert.ToInt32(info["nTableId"]);
                roomName.text = (SwitchRoomName(roomType))+" "+ HallInfo.instance.currentRoomInfo.tableid;
            }

            HallInfo.instance.currentRoomInfo.lchip= Convert.ToInt64(info["lchip"]);
            BJGameSelfManager.instance.lotteryValue = HallInfo.instance.currentRoomInfo.lchip;
            sysGolds = Convert.ToInt64(info["bosschip"]);         
            // Runs after the room flag and sysGolds are set, so the dealer-pot label it shows
            // already holds the current value.
            ChangeBastOrNormalUI(is_EnterBastRoom);

            int nNowTime= Convert.ToInt32(info["nNowTime"]);
            int nCloseTime = Convert.ToInt32(info["nCloseTime"]);
            // Only acts in a bust room; see requireCloseTime.
            intance.requireCloseTime(nNowTime, nCloseTime);

            //疯狂任务时间
            int open = Convert.ToInt32(info["open"]);
            int opentime = Convert.ToInt32(info["opentime"]);
            int closetime = Convert.ToInt32(info["closetime"]);

            if (BJCrazyTaskPanel.intance != null)
            {
                BJCrazyTaskPanel.intance.SetOpenTime(open, opentime, closetime);
            }

            //赌神对决
            if (info.ContainsKey("mlevel"))
            {
                DownloadGameResources.GamblersDuel = true;
                _mlevel = Convert.ToInt32(info["mlevel"]);
                if (info.ContainsKey("wins"))
                {
                    _wins = Convert.ToInt32(info["wins"]);
                }
                if (info.ContainsKey("bosswins"))
                {
                    _bosswins = Convert.ToInt32(info["bosswins"]);
                }
                roomName.text = "";
                if (BJGameSelfManager.instance != null)
                {
                    int needwin = GamlerBuelWinRounds(_mlevel);
                    BJGameSelfManager.instance.matchRoomNameText.text = SwitchGamblersDuelRoomName(_mlevel) +" "+ string.Format(Localization.instance.Get("match_winRoundTimes"), needwin);
                    BJGameSelfManager.instance.GameDuelStartTxt.text = SwitchGamblersDuelRoomName(_mlevel);
                    BJGameSelfManager.instance.delearWInText.text = _bosswins.ToString();
                    BJGameSelfManager.instance.playerWInText.text = _wins.ToString();
                    GamlerDuelAnim();
                }
                closeButtOfGamblersDuel(false);
            }
            else
            {
                DownloadGameResources.GamblersDuel = false;
            }
           


        }
        //通知聊天服聊天状态改变
        GameObject socket = GameObject.Find("Socket");
        if (socket != null)
        {
            socket.GetComponent<ChatDataHandler>().CHAT_CHANGE_INFO(10);
        }
        playerManager.reset();
    }

    /// <summary>
    /// Maps room types 1 to 4 to the localized suit names; any other type gives an empty string.
    /// </summary>
    private string SwitchRoomName(int  roomtype)
    {
        switch (roomtype)
        {
            case 1:
                return Localization.instance.Get("diamond");

            case 2:
                return Localization.instance.Get("club");

            case 3:
                return Localization.instance.Get("heart");

            case 4:
                return Localization.instance.Get("spade");

            default:
                return "";
        }
    }
     
    /// <summary>
    /// Levels are zero-based, while the text keys start at 1; for example, level 2 reads
    /// "DuelRoomName_3".
    /// </summary>
    private string SwitchGamblersDuelRoomName(int roomtype)
    {
       string  _roomname = "DuelRoomName_"+(roomtype+1);
        return Localization.instance.Get(_roomname);
    }
    /// <summary>
    /// 根據當前級數得到要赢的盤數
    /// </summary>
    /// <param name="_mlevel"></param>
    /// <returns></returns>
    private int GamlerBuelWinRounds(int _mlevel)
    {
        int nowlevel=_mlevel + 1;

        if (nowlevel > 0&&nowlevel <= 4)
            return 2;
        else if (nowlevel> 4 && nowlevel <= 9)
            return 3;
        else if (nowlevel > 9 && nowlevel <= 14)
            return 4;
        else if (nowlevel == 15)
            return 11;
        else
            return 0;
    }
    /// <summary>
    /// Shows or hides the shop button, the lottery panel, the dealer button, the activity manager
    /// and, if present, the bet controller. The room settings panel is set to the duel variant
    /// whatever the argument is.
    /// </summary>
    private void closeButtOfGamblersDuel(bool _isOpen)
    {
        BJGameButtsContral.intance.shopButt.gameObject.SetActive(_isOpen);
        LottoPanel2.SetActive(_isOpen);
        beDealer.SetActive(_isOpen);
        BJGameActiveManger.instance.gameObject.SetActive(_isOpen);
        BJGameMenuContral._RoomSetPanel = BJGameMenuContral.RoomSetPanel.gamblerdulRoomSet;
        if(BJGameBetController.intance!=null)
        {
            BJGameBetController.intance.gameObject.SetActive(_isOpen);
        }
    }

    /// <summary>
    /// 是否是爆庄房间的UI变化
    /// </summary>
    /// <param name="isInBastRoom"></param>
    private void ChangeBastOrNormalUI(bool isInBastRoom)
    {
        beDealer.SetActive(!isInBastRoom);
        LottoPanel2.SetActive(!isInBastRoom);
        sysGold_lab.transform.parent.gameObject.SetActive(isInBastRoom);
        BastCountdown.SetActive(isInBastRoom);
        if (isInBastRoom)
        {
            BJGameMenuContral._RoomSetPanel = BJGameMenuContral.RoomSetPanel.bastRoomSet;
        }else
        {
            BJGameMenuContral._RoomSetPanel= BJGameMenuContral.RoomSetPanel.normalRoomSet;
        }
        Debuger.Log("________BJPlayerManager__________/" + isInBastRoom+" /"+is_EnterBastRoom);
    }
    /// <summary>
    /// 爆庄倒计时时间转换
    /// </summary>
    public void requireCloseTime(int nowTime, int CloseTime)
    {
        if (_is_EnterBastRoom)
        {
            BastCountdown.GetComponent<BJBastGameTime>().requireCloseTime(nowTime, CloseTime);
        }
    }
    /// <summary>
    /// 庄爆动画
    /// </summary>
    public void DealerBustAnim()
    {
        Transform objTarns = sysGold_lab.transform.parent;

        objTarns.DOLocalMove(new Vector3(objTarns.localPosition.x, 70, objTarns.localPosition.z), 0.3f).OnComplete(delegate ()
        {
            FrameDelayCall.AddTime(delegate ()
            {
                Vector3 scale = new Vector3(0.7f, 0.7f, 0.7f);
                objTarns.DOScale(scale, 0.2f).OnComplete(delegate ()
                {
                    Vector3 scales = new Vector3(1.3f, 1.3f, 1.3f);
                    UGUI_TweenAlpha.Begin(objTarns.gameObject, 0.02f, 0.3f).enabled = true;

                    Vector3 eulers = new Vector3(0, 0, -20);
                    objTarns.DOLocalRotate(eulers, 0.1f, RotateMode.Fast).OnComplete(delegate ()
                    {

                        GameObject obj = (GameObject)Instantiate(Resources.Load("Explosion"));
                        // The particle callback is turned off, so the explosion object is removed
                        // only by the 0.5-second Destroy below.
                        obj.GetComponent<BJParticleSystemCallBack>().enabled = false;
                        obj.transform.parent = BJPlayerManager.instance.anim_3dParent;
                        obj.transform.localPosition = new Vector3(0, 0.9f, -2);
                        obj.GetComponent<ParticleSystem>().playOnAwake = true;
                        obj.transform.FindChild("Flame1").GetComponent<ParticleSystem>().playOnAwake = true;
                        obj.GetComponent<ParticleSystem>().Play();
                        obj.transform.FindChild("Flame1").GetComponent<ParticleSystem>().Play();

                        SoundsManager.Burst_();
                        GameObject.Destroy(obj, 0.5f);
                    });
                    BustSprite.enabled = true;
                    BustSprite.transform.localPosition = objTarns.localPosition;
                    UGUI_TweenAlpha.Begin(BustSprite.gameObject, 0.08f, 1, 0);

                    BustSprite.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.08f).OnComplete(delegate ()
                    {
                        FrameDelayCall.AddTime(delegate ()
                        {
                            BustSprite.transform.DOScale(new Vector3(1, 1, 1), 0.05f).OnComplete(delegate ()
                            {
                                FrameDelayCall.AddTime(delegate ()
                                {
                                    BustSprite.enabled = false;
                                    string Content = Localization.instance.Get("bast_result");
                                    FPAlertDialog.showDialog(this.gameObject, QuitBastGame, FPAlertDialog.AlertStyle.Message, Content, true);

                                }, 1);
                            });
                        }, 0.1f);

                    });
                    objTarns.DOScale(scales, 0.1f).OnComplete(delegate ()
                    {
                        objTarns.gameObject.SetActive(false);
                        UIAtlas atlas = Resources.Load("BFBEmailAtlas", typeof(UIAtlas)) as UIAtlas;
                        SoundsManager.RewardDowncoinSound();
                        // Passed to goldAnim as a stagger of 0, 1, up to 19, so each coin starts a
                        // step after the one before.
                        int delay = 0;
                        for (int i = 0; i < 20; i++)
                        {
                            // The int overload of Random.Range excludes its upper bound, so coins
                            // land at x from -500 to 499 and y from 150 to 349.
                            float endX = UnityEngine.Random.Range(-500, 500);
                            float endY = UnityEngine.Random.Range(150, 350);
                            GameObject byObj = (GameObject)Instantiate(Resources.Load("GamePrefab/levelUpGoldAnim"));
                            byObj.GetComponent<ImageAnimationUGUI>().m_sep = UnityEngine.Random.Range(0.02f, 0.06f);
                            byObj.transform.parent = GameObject.Find("Canvas/GamePanel").transform;
                            byObj.transform.localScale = Vector3.zero;
                            byObj.transform.localPosition = Vector3.zero;
                            goldAnim(byObj, new Vector3(endX, endY, 0), delay);
                            delay++;
                        }
                    });



                });
            }, 0.3f);
        });

    }
    //下路獎勵
    private void goldAnim(GameObject obj, Vector3 endPos, int duation)
    {
        FrameDelayCall.Add(delegate ()
        {
            obj.transform.localScale = Vector3.one;
            obj.transform.DOLocalMove(endPos, 0.1f).OnComplete(delegate ()
            {

                float speed = 50;
                float endValue = 0;
                Vector3 temp = obj.transform.localPosition;

                UGUI_TweenFunc.Begin(obj, 3f, delegate (float factor, bool isFinished)
                {

                    endValue += speed * factor;

                    obj.transform.localPosition = new Vector3(temp.x, temp.y - endValue, 0);

                    if (isFinished)
                    {
                        if (obj != null)
                        {
                            Destroy(obj);
                        }
                    }

                });

            });
        }, duation);

    }
    /// <summary>
    /// Sends the exit-room request when the socket has a blackjack handler, then runs the
    /// hall-return path, then marks the hall to move to the bust room.
    /// </summary>
    void QuitBastGame(GameObject obj)
    {
        if (GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>() != null)//发消息退出房间
        {
            BlackJackSocketHandler blackJackSocketHandler = GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>();
            blackJackSocketHandler.SendExitRoom();
        }
        resultErrorToHall(null);
        HallSceneManager.is_MoveBastRoom = true;
    }

    /// <summary>
    /// Clears BJGameSelfManager.isOK and sends every card back as the round ends.
    /// </summary>
    public void handleGameStatusResult()
    {
        BJGameSelfManager.isOK = false;
        playerManager.flyAllPokersBack();
    }

    /// <summary>
    /// The message is a JSON array of {nPos, leave} entries, where leave 1 means away and any other
    /// value means back. An exception stops the loop at that entry, and the entries before it have
    /// already been applied.
    /// </summary>
    public void handlePlayerLeave(string LeaveStr)
    {
        Debuger.Log("__________handlePlayerLeave==>" + LeaveStr);
        try
        {
            ArrayList msgbody = MiniJSON.jsonDecode(LeaveStr) as ArrayList;
            Hashtable messsage = null;
            for (int i = 0; i < msgbody.Count; i++)
            {

                messsage = msgbody[i] as Hashtable;
                int nPos = Convert.ToInt32(messsage["nPos"]);
                int leave = Convert.ToInt32(messsage["leave"]);
                bool isleave = leave == 1 ? true : false;

                playerManager.handleSomeBodyLeave(nPos, isleave);
            }

        }
        catch (Exception e)
        {
            Debuger.LogWarning(e.ToString());
        }
    }

    /// <summary>
    /// The single-entry form of handlePlayerLeave, with the same mapping of the leave flag.
    /// </summary>
    public void handlePlayerBack(string backStr)
    {

        try
        {
            Hashtable messsage = MiniJSON.jsonDecode(backStr) as Hashtable;
            int pos = Convert.ToInt32(messsage["nPos"]);
            bool isleave = Convert.ToInt32(messsage["leave"]) == 1 ? true : false;
            playerManager.handleSomeBodyLeave(pos, isleave);
        }
        catch (Exception e)
        {
            Debuger.LogWarning(e.ToString());
        }

    }

    /// <summary>
    /// 彩池奖励
    /// </summary>
    /// <param name="lotteryAwardInfo"></param>
    public void LotteryAward(string lotteryAwardInfo)
    {
        Hashtable info = MiniJSON.jsonDecode(lotteryAwardInfo) as Hashtable;

        String awardgolds = info["awardgolds"].ToString();

        String lchip = info["lchip"].ToString();

        String username = info["username"].ToString();

        int stones = Convert.ToInt32(info["stones"]);

        int allstones = Convert.ToInt32(info["allstones"]);
        HallInfo.instance.player.jjtimes = allstones;

        bool blink = Convert.ToInt32(info["blink"]) == 1;

        playerManager.HandleLotteryAward(username, awardgolds, lchip, stones, blink);

    }
    /// <summary>
    /// 彩池刷新
    /// </summary>
    /// <param name="data"></param>
    public void flashlotteryValue(string data)
    {
        Hashtable info = MiniJSON.jsonDecode(data) as Hashtable;


        if (info == null)
        {
            return;
        }
        Debuger.Log("flashlotteryValue==>" + MiniJsonExtensions.toJson(info));
        HallInfo.instance.currentRoomInfo.lchip = Convert.ToInt64(info["lchip"]);
        BJGameSelfManager.instance.lotteryValue = HallInfo.instance.currentRoomInfo.lchip;

    }
    /// <summary>
    /// 购买彩池
    /// </summary>
    /// <param name="buyLotteryInfo"></param>
    public void BuyLottery(string buyLotteryInfo)
    {
        Debuger.Log("BuyLottery=" + buyLotteryInfo);
        if (string.IsNullOrEmpty(buyLotteryInfo))
        {
            return;
        }
        Hashtable info = MiniJSON.jsonDecode(buyLotteryInfo) as Hashtable;
        int result = -1;
        result = Convert.ToInt32(info["result"]);
        if (result == 0)
        {
            playerManager.ShowChipsChange(-lottery);
            GameIPHONEMessageShowBoard.showBoard(Localization.instance.Get("lottery_prompt0"));
        }
        else if (result == 4)
        {
            GameIPHONEMessageShowBoard.showBoard(Localization.instance.Get("lottery_prompt2"));
        }
        else
        {
            GameIPHONEMessageShowBoard.showBoard(Localization.instance.Get("lottery_prompt3"));
        }

    }
    /// <summary>
    /// 疯狂任务中奖
    /// </summary>
    public void handleCrazyTaskdata(string msg)
    {
        Hashtable info = MiniJSON.jsonDecode(msg) as Hashtable;
        if (info == null)
            return;
        Debuger.LogError("疯狂任务___" + MiniJsonExtensions.toJson(info));
        int open = Convert.ToInt32(info["open"]);
        int opentime = Convert.ToInt32(info["opentime"]);
        int closetime = Convert.ToInt32(info["closetime"]);


        if (BJCrazyTaskPanel.intance != null)
        {
            BJCrazyTaskPanel.intance.SetOpenTime(open, opentime, closetime);
        }
    }
    /// <summary>
    /// 疯狂任务奖励
    /// type  //奖励类型 1筹码   2道具
    /// uid  //奖励uid
    /// pos //位置
    /// pid//道具id
    ///count //数量
    /// </summary>
    public void handleCrazyTaskWarddata(string msg)
    {
        Hashtable info = MiniJSON.jsonDecode(msg) as Hashtable;
        if (info == null)
            return;
        Debuger.LogError("疯狂任务奖励______" + MiniJsonExtensions.toJson(info));
        int type = Convert.ToInt32(info["type"]);
        string pid = "";
        int uid = System.Convert.ToInt32(info["uid"]);
        if (info.ContainsKey("pid"))
        {
            pid = Convert.ToString(info["pid"]);
        }
        long Count = 0;
        int pos = -1;
        if (info.ContainsKey("count"))
        {
            Count = Convert.ToInt64(info["count"]);
        }
        if (info.ContainsKey("pos"))
        {
            pos = Convert.ToInt32(info["pos"]);
        }
        if (pos > 0 && pos < 6)
        {
            Vector3 PokersetPos = BJGameConfigs.getPokerSetPos(pos);
            Vector3 winEffectPos = BJGameConfigs.getSeatPos(pos);

            if (BJCrazyTaskPanel.intance != null && (GameObject)(BJPlayerManager.instance.seatList[pos]) != null)
            {
                GameObject seat = (GameObject)(BJPlayerManager.instance.seatList[pos]);
                if (type == 1)
                {
                    seat.GetComponent<BJGamePlayer>().updateGold(Count);
                    pid = "1";
                }
                else if (type == 2)
                {
                    if (HallInfo.instance.player.uid.Equals(uid))
                        HallInfo.instance.player.stones += Count;
                    pid = "2";
                }
                GetCrazyPrize(seat.GetComponent<BJGamePlayer>(), pid, Count);
            }
        }
    }
    /// <summary>
    /// 赌神对决结算
    /// mlevel  //赌神级别
    /// wins   //玩家连赢多少局
    /// bosswins //庄家连赢多少局
    /// state	//1 玩家胜利 0 玩家失败
    /// times	剩余可闯关次数
    /// bgolds	//奖励金币（玩家闯过某关卡的时候会有；当过最后一关会有；过某关卡失败的时候会有）
    /// bstones	奖励赌币
    /// nextday
    /// continue
    /// game_rs //本局结果，-1输 0和局 1赢
    /// pass  是否失败  1：失败，0：没有失败
    /// </summary>
    public void handleGamblersDulGameOverdata(string msg)
    {
        Hashtable info = MiniJSON.jsonDecode(msg) as Hashtable;
        if (info == null)
            return;
        Debuger.LogError("赌神对决结算_______" + MiniJsonExtensions.toJson(info));
        int _mlevel = Convert.ToInt32(info["mlevel"]);
        int _wins = Convert.ToInt32(info["wins"]);
        int _bosswins = Convert.ToInt32(info["bosswins"]);
        int state = Convert.ToInt32(info["state"]);
        int times = Convert.ToInt32(info["times"]);
        long bgolds = Convert.ToInt64(info["bgolds"]);
        int bstones = Convert.ToInt32(info["bstones"]);
        int nexday = Convert.ToInt32(info["nextday"]);
        int game_rs = Convert.ToInt32(info["game_rs"]);
        int isContinue = Convert.ToInt32(info["continue"]);
        int isPass = Convert.ToInt32(info["pass"]);
        if (BJGameSelfManager.instance != null)
        {
            int needwin = GamlerBuelWinRounds(_mlevel);
            BJGameSelfManager.instance.matchRoomNameText.text = SwitchGamblersDuelRoomName(_mlevel) + " " + string.Format(Localization.instance.Get("match_winRoundTimes"), needwin);
            BJGameSelfManager.instance.delearWInText.text = _bosswins.ToString();
            BJGameSelfManager.instance.playerWInText.text = _wins.ToString();
        }
        BJGameSelfManager.instance.GameDuelStartTxt.text = SwitchGamblersDuelRoomName(_mlevel);
        if (isPass == 1)
        {
            if (bgolds > 0)
            {
                Debuger.LogError("bgolds_______" + bgolds);
                BJGameSelfManager.instance.GamblerDuelwinTimeImage.SetActive(false);
                playerManager.AddPlayerGold(bgolds);
                Transform Panel = GameObject.Find("Canvas").transform;
                GameObject gamerbuelWinOver = FPanelHelper.CloneObj(Panel, "BJGamerbuelWinOver");
                gamerbuelWinOver.transform.localPosition = new Vector3(0, 110, 0);
                // The panel names the level just cleared; for example, mlevel 3 shows the name for
                // level 2, which is the key "DuelRoomName_3".
                string levelName = SwitchGamblersDuelRoomName(_mlevel - 1);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>().setTxt(levelName);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>().ClonePrizeObj(1, bgolds.ToString(), _mlevel);
                // Clicking the win panel replays the duel start banner through WinClick.
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>()._winclick += WinClick;
                SoundsManager.GamberduelWin();
            }
            else if (bstones > 0)
            {
                Debuger.LogError("bstones——————————" + bstones);
                BJGameSelfManager.instance.GamblerDuelwinTimeImage.SetActive(false);
                HallInfo.instance.player.stones += Convert.ToInt64(bstones);
                Transform Panel = GameObject.Find("Canvas").transform;
                GameObject gamerbuelWinOver = FPanelHelper.CloneObj(Panel, "BJGamerbuelWinOver");
                FPanelHelper.SetScreenSize(gamerbuelWinOver);
                gamerbuelWinOver.transform.localPosition = new Vector3(0, 110, 0);
                string levelName = SwitchGamblersDuelRoomName(_mlevel - 1);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>().setTxt(levelName);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>().ClonePrizeObj(2, bstones.ToString(), _mlevel);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>()._winclick += WinClick;
                SoundsManager.GamberduelWin();
            }
        }

        if (state == 1 && isContinue == 0)
        {

            if (bgolds > 0)
            {
                Debuger.LogError("bgolds_______" + bgolds);
                BJGameSelfManager.instance.GamblerDuelwinTimeImage.SetActive(false);
                playerManager.AddPlayerGold(bgolds);
                Transform Panel = GameObject.Find("Canvas").transform;
                GameObject gamerbuelWinOver = FPanelHelper.CloneObj(Panel, "BJGamerbuelWinOver");
                gamerbuelWinOver.transform.localPosition = new Vector3(0, 110, 0);
                string levelName = SwitchGamblersDuelRoomName(_mlevel - 1);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>().setTxt(levelName);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>().ClonePrizeObj(1, bgolds.ToString(), _mlevel);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>()._winclick += WinClick;
                SoundsManager.GamberduelWin();
            }
            else if (bstones > 0)
            {
                Debuger.LogError("bstones——————————" + bstones);
                BJGameSelfManager.instance.GamblerDuelwinTimeImage.SetActive(false);
                HallInfo.instance.player.stones += Convert.ToInt64(bstones);
                Transform Panel = GameObject.Find("Canvas").transform;
                GameObject gamerbuelWinOver = FPanelHelper.CloneObj(Panel, "BJGamerbuelWinOver");
                FPanelHelper.SetScreenSize(gamerbuelWinOver);
                gamerbuelWinOver.transform.localPosition = new Vector3(0, 110, 0);
                string levelName = SwitchGamblersDuelRoomName(_mlevel - 1);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>().setTxt(levelName);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>().ClonePrizeObj(2, bstones.ToString(), _mlevel);
                gamerbuelWinOver.GetComponent<BJGamerbuelWinOver>()._winclick += WinClick;
                SoundsManager.GamberduelWin();
            }
            else
            {
                // After a delay of 50, game_rs 1, 0 or -1 picks the win, tie or loss image.
                FrameDelayCall.Add(
                      delegate ()
                      {
                          CloneRoundAnim(game_rs);
                      }
                     , 50);
            }
        }
        else if (state == 0)
        {
            if (isPass == 0)
            {
                Transform Panel = GameObject.Find("Canvas").transform;
                GameObject gamerbuelloseOver = FPanelHelper.CloneObj(Panel, "BJGamerbuelloseOver");
                FPanelHelper.SetScreenSize(gamerbuelloseOver);
                gamerbuelloseOver.transform.localPosition = new Vector3(0, 64, 0);
                string Content = Localization.instance.Get("match_loseTip");
                gamerbuelloseOver.GetComponent<BJGamerbuelloseOver>().setTxt(Content , false);
                SoundsManager.GamberduelLose();
            }
        }
        else if (state == 1 && isContinue == 1)
        {
            BJGameSelfManager.instance.GamblerDuelwinTimeImage.SetActive(false);
            Transform Panel = GameObject.Find("Canvas").transform;
            GameObject gamerbuelloseOver = FPanelHelper.CloneObj(Panel, "BJGamerbuelloseOver");
            FPanelHelper.SetScreenSize(gamerbuelloseOver);
            gamerbuelloseOver.transform.localPosition = new Vector3(0, 64, 0);
            string Content = Localization.instance.Get("match_seniorTiplose");
            gamerbuelloseOver.GetComponent<BJGamerbuelloseOver>().setTxt(Content , true);
            gamerbuelloseOver.GetComponent<BJGamerbuelloseOver>()._loseclick += WinClick;
            SoundsManager.GamberduelLose();
        }
        BJGameSelfManager.instance.operateButtonsManager.isMessageSend = false;
    }

    private void WinClick(GameObject obj)
    {
        GamlerDuelAnim();
    }

    /// <summary>
    /// Clones the round panel and picks Image1 for a win, Image2 for a tie or Image3 for a loss,
    /// with the matching sound. The chosen image pops from 0 to 1.2 over 0.3 seconds, settles to 1
    /// over 0.1 seconds, and the whole panel is destroyed after a further delay of 50.
    /// </summary>
    private void CloneRoundAnim(int _type)
    {
        Debuger.LogError("CloneRoundAnim______" + _type);
        Transform Panel = GameObject.Find("Canvas").transform;
        GameObject obj = FPanelHelper.CloneObj(Panel, "BJGamberdelRoundAnimPanel");
        GameObject currObj = null;
        if (_type == 1)
        {
            currObj = obj.transform.FindChild("Image1").gameObject;
            currObj.transform.localScale = Vector3.zero;
            SoundsManager.GamberduelWin();
        }
        else if (_type == 0)
        {
            currObj = obj.transform.FindChild("Image2").gameObject;
            currObj.transform.localScale = Vector3.zero;
            SoundsManager.GamberduelTie();
        }
        else if (_type == -1)
        {
            currObj = obj.transform.FindChild("Image3").gameObject;
            currObj.transform.localScale = Vector3.zero;
            SoundsManager.GamberduelLose();
        }
        if(currObj!=null)
        {
            currObj.GetComponent<Image>().enabled = true;
            currObj.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(delegate ()
            {
                if (currObj != null&&currObj!=null)
                {
                    currObj.transform.DOScale(Vector3.one, 0.1f).OnComplete(delegate ()
                    {
                        FrameDelayCall.Add(
                            delegate ()
                            {
                                if (obj != null)
                                {
                                    GameObject.DestroyImmediate(obj);
                                    obj = null;
                                }
                            }
                           , 50);
                    });
                }
            });
        }
      
    }

    /// <summary>
    /// 获得游戏内的疯狂任务
    /// </summary>
    /// <param name="_player"></param>
    /// <param name="_pid"></param>
    private void GetCrazyPrize(BJGamePlayer _player, string _pid, long _count)
    {
        Transform Panel = GameObject.Find("Canvas/GamePanel").transform;
        GameObject CrazyTaskPrizePanel = FPanelHelper.CloneObj(Panel, "CrazyTaskPrizePanel");
        CrazyTaskPrizePanel.transform.localScale = Vector3.zero;
        CrazyTaskPrizePanel.transform.localPosition = new Vector3(0, 90, 0);

        CrazyTaskPrizePanel.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.2f).OnComplete(delegate ()
        {
            CrazyTaskPrizePanel.transform.DOScale(Vector3.one, 0.1f);
        });
        SoundsManager.CrazyTaskOpenSound();
       CrazyTaskPrizePanel.GetComponent<BJCrazyTaskPrizeItem>().SetPrizeData(_player, _count, _pid);
        FrameDelayCall.AddTime(
            delegate()
            {
                GameObject.DestroyImmediate(CrazyTaskPrizePanel);
            }
           ,6);
    }

    /// <summary>
    /// 赌神对决开始动画
    /// </summary>
    private void GamlerDuelAnim()
    {
        if (BJGameSelfManager.instance != null)
        {

            BJGameSelfManager.instance.GamblerDuelwinTimeImage.SetActive(false);
            GameObject GameDuelStartImage = BJGameSelfManager.instance.GameDuelStartImage;
            GameObject GamblerDuelwinTimeImage = BJGameSelfManager.instance.GamblerDuelwinTimeImage;
            RectTransform GameDuelStartImageRect = GameDuelStartImage.GetComponent<RectTransform>();
            GameDuelStartImage.transform.localPosition = new Vector3(0, 100, 0);
            GameDuelStartImage.transform.localScale = new Vector3(1, 0, 1);
            GameDuelStartImage.SetActive(true);
            Vector3 endpos = GamblerDuelwinTimeImage.transform.localPosition + new Vector3(0, 20, 0);
            GameDuelStartImage.transform.DOScaleY(1, 0.3f).OnComplete(delegate ()
            {
                if (GameDuelStartImage == null)
                    return;
                FrameDelayCall.AddTime(
                delegate ()
                {
                    if (GameDuelStartImage == null)
                        return;
                    GameDuelStartImage.transform.DOLocalMove(endpos, 0.4f);
                    GameDuelStartImage.transform.DOScale(new Vector2(0.67f, 0.67f), 0.4f).OnComplete(delegate ()
                    {
                        if (GameDuelStartImage == null)
                            return;
                        BJGameSelfManager.instance.GamblerDuelwinTimeImage.SetActive(true);
                        GameDuelStartImage.SetActive(false);
                    });
                },
                 1);
            });
        }
    }

    /// <summary>
    /// The confirm of the network-error dialog sets LuaHelper.isLogoutLogin before quitting, so the
    /// flag is already set when Quit runs.
    /// </summary>
    public void cloneQuitGamedialog()
    {
        string Content = Localization.instance.Get("NetworkAnomaly1");
        FPAlertDialog.showDialog(this.gameObject,
        delegate (GameObject go)
        {
            LuaHelper.isLogoutLogin = true;
            QuitButtonScript.Quit();
        },
        FPAlertDialog.AlertStyle.Message, Content, true);
    }

    public void QuitGame()
    {
        QuitButtonScript.Quit();
    }
    /// <summary>
    /// DOTween.Clear kills every running tween, not only this scene's, so the pending OnComplete
    /// chains started above do not fire after this object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        DOTween.Clear(false);
    }

}
