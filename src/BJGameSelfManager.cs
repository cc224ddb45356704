using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The local player's table controls: the chip buttons made from the room's chip list, the bet
/// bar's bet and the OK button, the insurance and operate buttons, the come-back button, the
/// level-up banner, the record and jackpot labels, and the texts of the gamblers' duel. Chips and
/// bets stay on the seat as a pending bet (selfBetTotal) until OK sends it, or the bet time ends.
/// </summary>
public class BJGameSelfManager : MonoBehaviour
{
    public enum ButtonShow
    {
        BS_NONE,
        BS_CHIPS,
        BS_STOPBET,
    }

    const float CHIP_SPACING = 90f;

    public static BJGameSelfManager instance = null;

    /// <summary>
    /// The local bet of this round is sent, so a seat change waits for the next round.
    /// </summary>
    public static bool isOK = false;

    /// <summary>
    /// Insurance is offered this round, so the banker peeks at the hidden card.
    /// </summary>
    public static bool isSalfty = false;

    /// <summary>
    /// The bets the server took last round, and this round so far.
    /// </summary>
    public static long lastBetTotal = 0;
    public static long lastBetBufferTotal = 0;

    /// <summary>
    /// The chips put on the seat and not yet taken by the server.
    /// </summary>
    public long selfBetTotal = 0;

    /// <summary>
    /// Betting is open to the local player.
    /// </summary>
    public bool Self_WaitBet = false;

    public GameObject okBetButton;
    public BJGameOperateButtonsManager operateButtonsManager;
    public GameObject safeButton;
    public GameObject comeBackButton;
    public Text leveling;
    public Text recordText;
    public Text lotteryText;

    public Text matchRoomNameText;
    public Text GameDuelStartTxt;
    public Text delearWInText;
    public Text playerWInText;
    public GameObject GamblerDuelwinTimeImage;
    public GameObject GameDuelStartImage;

    private readonly List<BJGameChipButton> chipButtons = new List<BJGameChipButton>();
    private long _record;
    private long _lotteryValue;

    /// <summary>
    /// What the local player won or lost at this table.
    /// </summary>
    public long record
    {
        get { return _record; }
        set
        {
            _record = value;
            recordText.text = NumberUtil.formatAddDou(value.ToString());
        }
    }

    /// <summary>
    /// The jackpot of the room.
    /// </summary>
    public long lotteryValue
    {
        get { return _lotteryValue; }
        set
        {
            _lotteryValue = value;
            lotteryText.text = NumberUtil.formatAddDou(value.ToString());
        }
    }

    BlackJackSocketHandler socket
    {
        get { return GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>(); }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        UUIEventListener.Get(safeButton).onClick += safeButtonClicked;
        UUIEventListener.Get(comeBackButton).onClick += comeBackButtonClicked;
        comeBackButton.SetActive(false);
        leveling.gameObject.SetActive(false);
        GameDuelStartImage.SetActive(false);
        GamblerDuelwinTimeImage.SetActive(false);
        switchButtonsShow(ButtonShow.BS_NONE);
    }

    /// <summary>
    /// BS_CHIPS opens betting: chip buttons usable as far as the gold goes, and a new round for the
    /// operate buttons. BS_STOPBET closes it: chip buttons shown but disabled, the bet bar closed.
    /// BS_NONE hides the chip, insurance and operate buttons.
    /// </summary>
    public void switchButtonsShow(ButtonShow show)
    {
        Self_WaitBet = show == ButtonShow.BS_CHIPS;
        BJPlayerManager.instance.BetButtParent.gameObject.SetActive(show != ButtonShow.BS_NONE);
        if (show == ButtonShow.BS_CHIPS)
        {
            if (chipButtons.Count == 0)
                createChipButtons();
            operateButtonsManager.isMessageSend = false;
            operateButtonsManager.perOptID = -1;
        }
        else
        {
            CancelInvoke("okBetButtonClicked");
            if (BJGameBetController.intance)
                BJGameBetController.intance.hide();
        }
        if (show == ButtonShow.BS_NONE)
        {
            safeButton.SetActive(false);
            operateButtonsManager.show(false);
        }
        refreshChipButtons();
    }

    /// <summary>
    /// One button a chip of the room, shown as its value; a click bets the chip's index.
    /// </summary>
    void createChipButtons()
    {
        ChannelInfo channel = RoomData.currentChannelInfo;
        Transform parent = BJPlayerManager.instance.BetButtParent;
        int count = channel.coinsList.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject obj = FPanelHelper.CloneObj(parent, "GamePrefab/BJGameChipButton_" + (i + 1));
            obj.transform.localPosition = new Vector3((i - (count - 1) / 2f) * CHIP_SPACING, 0, 0);
            // The chip itself takes the clicks.
            UUIEventListener.Get(obj);
            BJGameChipButton button = obj.GetComponent<BJGameChipButton>();
            button.initShow(channel.coinsIndexList[i], channel.coinsList[i]);
            chipButtons.Add(button);
        }
    }

    void refreshChipButtons()
    {
        BJGamePlayer seat = selfSeat();
        for (int i = 0; i < chipButtons.Count; i++)
        {
            if (Self_WaitBet && seat != null && RoomData.currentChannelInfo.coinsList[i] <= seat.player.golds)
                chipButtons[i].active();
            else
                chipButtons[i].inactive();
        }
    }

    /// <summary>
    /// The local player's seat (1 to 5), or null. A pending bet whose chips have left the seat
    /// (flown back or cleaned away) is dropped.
    /// </summary>
    BJGamePlayer selfSeat()
    {
        BJGamePlayer seat = BJPlayerManager.instance.getSelfGamePlayer();
        if (seat == null || seat.head.betGold == 0)
            selfBetTotal = 0;
        return seat;
    }

    /// <summary>
    /// index is the chip's index in the room list of chips (RoomData.coinsList). The chip goes on
    /// the seat through betCoins, which counts it into the round's bet (what a split stakes again
    /// and a win gives back).
    /// </summary>
    public void chipButtonClicked(int index)
    {
        BJGamePlayer seat = selfSeat();
        if (!Self_WaitBet || seat == null)
            return;
        long before = seat.head.betGold;
        seat.betCoins(RoomData.coinsList[index]);
        addPendingBet(seat.head.betGold - before);
    }

    /// <summary>
    /// The bet bar's amount, put on the seat as chips.
    /// </summary>
    public void betButtonClicked(long golds)
    {
        BJGamePlayer seat = selfSeat();
        if (!Self_WaitBet || seat == null || golds <= 0)
            return;
        long before = seat.head.betGold;
        seat.betCoins(golds);
        addPendingBet(seat.head.betGold - before);
    }

    void addPendingBet(long golds)
    {
        if (golds <= 0)
            return;
        selfBetTotal += golds;
        okBetButton.SetActive(true);
        refreshChipButtons();
    }

    /// <summary>
    /// Sends the pending bet (05POPC pos|total) and closes betting for this round.
    /// </summary>
    public void okBetButtonClicked()
    {
        DeleteOkButton();
        if (!Self_WaitBet || selfBetTotal <= 0 || BJPlayerManager.selfPlayer == null)
            return;
        isOK = true;
        socket.sendBetTotal(selfBetTotal, BJPlayerManager.selfPlayer.pos);
        switchButtonsShow(ButtonShow.BS_STOPBET);
    }

    /// <summary>
    /// The pending bet is sent by itself when the time left to bet runs out.
    /// </summary>
    public void startInvokeOkButton(int time)
    {
        CancelInvoke("okBetButtonClicked");
        Invoke("okBetButtonClicked", time);
    }

    public void DeleteOkButton()
    {
        CancelInvoke("okBetButtonClicked");
        if (okBetButton != null)
            okBetButton.SetActive(false);
    }

    /// <summary>
    /// The OK button made for the local player's seat; it shows when there is a bet to send.
    /// </summary>
    public void createSureButton(GameObject button)
    {
        if (okBetButton != null && okBetButton != button)
            Destroy(okBetButton);
        okBetButton = button;
        okBetButton.SetActive(false);
    }

    /// <summary>
    /// The server took the local bet: the side bet of the jackpot goes with it when it is set.
    /// </summary>
    public void SelfPlaylabsReq()
    {
        BJLottoBtn lotto = BJLottoBtn.Instance;
        if (lotto != null && lotto.buylottoState == BJLottoBtn.BuyLottoState.yes_buylotto)
            socket.SendBuyLottery(BJGameSceneManager.intance.lottery);
    }

    /// <summary>
    /// The actions the server allows the local player now: {"canDouble":1,"canSplit":0,
    /// "canSafe":0}, 1 for allowed. The first message of a round lets the player choose ahead, the
    /// next ones come on the player's turn (BJGameOperateButtonsManager.handleOperateShow).
    /// </summary>
    public void handleOperateButtonsShow(string operateStr)
    {
        Hashtable info = MiniJSON.jsonDecode(operateStr) as Hashtable;
        if (info == null)
            return;
        bool canSafe = Convert.ToInt32(info["canSafe"]) == 1;
        if (canSafe)
            isSalfty = true;
        safeButton.SetActive(canSafe);
        operateButtonsManager.handleOperateShow(Convert.ToInt32(info["canDouble"]) == 1, Convert.ToInt32(info["canSplit"]) == 1);
    }

    void safeButtonClicked(GameObject go)
    {
        safeButton.SetActive(false);
        socket.sendSafe();
    }

    /// <summary>
    /// The player at seat pos is away (leave) or back. The local player away gets the button to
    /// come back (05CMBK).
    /// </summary>
    public void playerselfLeave(int pos, bool leave)
    {
        ArrayList seats = BJPlayerManager.instance.seatList;
        if (pos >= 0 && pos < seats.Count && (GameObject)seats[pos] != null)
            ((GameObject)seats[pos]).GetComponent<BJGamePlayer>().playerLeave(leave);
        if (BJPlayerManager.selfPlayer != null && BJPlayerManager.selfPlayer.pos == pos)
            comeBackButton.SetActive(leave);
    }

    void comeBackButtonClicked(GameObject go)
    {
        comeBackButton.SetActive(false);
        socket.sendBack(BJPlayerManager.selfPlayer.pos);
    }

    /// <summary>
    /// The level-up banner with the new level and its bonus chips, for a few seconds.
    /// </summary>
    public void PlaylevelAnim(int level, long golds)
    {
        GameObject banner = leveling.gameObject;
        leveling.text = level + "\n+" + NumberUtil.formatAddDou(golds.ToString());
        banner.SetActive(true);
        banner.transform.localScale = Vector3.zero;
        SoundsManager.BONUS();
        SC_Tween.DOScale(banner.transform, Vector3.one, 0.3f).OnComplete(() =>
        {
            FrameDelayCall.AddTime(() => banner.SetActive(false), 2f, this);
        });
    }
}
