/*
 * Turns each numbered command from the table's socket into one call on the open table: the number
 * picks the handler and the body text goes on unchanged, to be parsed by that handler. The first
 * digit groups the commands (1 room, 2 between players, 5 the round, 6 the jackpot, 7 special
 * rooms), and the rest counts up from 1 within the group. The only state kept is the socket
 * handler taken in Awake, which OnDestroy needs to remove the same subscription. The table itself
 * is looked up afresh on every frame, not stored.
 */
using UnityEngine;

/// <summary>
/// Routes the table server's frames to the table. It sits on "Socket" beside BlackJackSocketHandler
/// (which adds it in Awake), takes each frame's 9-digit command head and JSON body from OnReceive
/// and calls the BJGameSceneManager handler of that head. Frames that come with no table loaded
/// are dropped.
/// </summary>
public class BlackJackGameDataSocketHandler : MonoBehaviour
{
    // Room: entering, the room, the seats and the people at the table.
    public const int ROOM_IN_GAME = 100000001;
    public const int ROOM_INFO = 100000002;
    public const int ROOM_PLAYERS_LIST = 100000003;
    public const int ROOM_INIT_GAME_STATUS = 100000004;
    public const int ROOM_GAME_MSG = 100000005;
    public const int ROOM_SWITCH_SEAT = 100000006;
    public const int ROOM_PLAYER_LEAVE = 100000007;
    public const int ROOM_PLAYER_BACK = 100000008;
    public const int ROOM_BE_BANKER = 100000009;
    public const int ROOM_KICK = 100000010;
    public const int ROOM_EXP = 100000011;

    // Between players: emotes, items, friends and the kick vote.
    public const int SOCIAL_EMO = 200000001;
    public const int SOCIAL_USE_ITEM = 200000002;
    public const int SOCIAL_FRIEND = 200000003;
    public const int SOCIAL_DISMISS = 200000004;

    // The round: states, bets, cards, turns and the result.
    public const int GAME_STATUS = 500000001;
    public const int GAME_RIFF = 500000002;
    public const int GAME_SOMEBODY_BET = 500000003;
    public const int GAME_BET_WAIT = 500000004;
    public const int GAME_BANKER_CARD = 500000005;
    public const int GAME_DEAL_CARD = 500000006;
    public const int GAME_OPERATE_BUTTONS = 500000007;
    public const int GAME_GIVE_CARD = 500000008;
    public const int GAME_NEW_CARD = 500000009;
    public const int GAME_STOP_CARD = 500000010;
    public const int GAME_SOMEBODY_DOUBLE = 500000011;
    public const int GAME_SPLIT_CARD = 500000012;
    public const int GAME_BUY_INSURANCE = 500000013;
    public const int GAME_RESULT = 500000014;

    // The jackpot.
    public const int LOTTERY_VALUE = 600000001;
    public const int LOTTERY_BUY = 600000002;
    public const int LOTTERY_AWARD = 600000003;

    // Special rooms: bust-the-dealer, the crazy task and the gamblers' duel.
    public const int BAST_DISMISS_ALL = 700000001;
    public const int BAST_GAME_OVER = 700000002;
    public const int BAST_LAST_ROUND = 700000003;
    public const int CRAZY_TASK = 700000004;
    public const int CRAZY_TASK_AWARD = 700000005;
    public const int GAMBLERS_DUEL_OVER = 700000006;

    /// <summary>
    /// Kept from Awake so that OnDestroy removes the very subscription that was added; GetComponent
    /// looks only on this object, so the socket handler must sit on the same one.
    /// </summary>
    private BlackJackSocketHandler socketHandler;

    void Awake()
    {
        socketHandler = GetComponent<BlackJackSocketHandler>();
        // From here on, every frame the socket handler raises reaches handleData, even before any
        // table scene exists, hence the null check there.
        socketHandler.OnReceive += handleData;
    }

    void OnDestroy()
    {
        // Without this, the event would keep a reference to this destroyed component and go on
        // calling handleData for every frame.
        socketHandler.OnReceive -= handleData;
    }

    void handleData(int msgHead, string msgBody)
    {
        // Read on every frame rather than cached, so frames always reach whichever table is
        // current; with none, the frame is logged and lost, not queued for later.
        BJGameSceneManager scene = BJGameSceneManager.intance;
        if (scene == null)
        {
            Debuger.LogWarning("No table for command " + msgHead);
            return;
        }
        // Example: head 500000006 calls handleDealCard with the body text as it came. Each head
        // maps to exactly one handler, and the body is passed on without being parsed here.
        switch (msgHead)
        {
            case ROOM_IN_GAME: scene.handleInGame(msgBody); break;
            case ROOM_INFO: scene.handleRoomInfo(msgBody); break;
            case ROOM_PLAYERS_LIST: scene.handlePlayersList(msgBody); break;
            case ROOM_INIT_GAME_STATUS: scene.handleInitGameStatus(msgBody); break;
            case ROOM_GAME_MSG: scene.handleGameMsg(msgBody); break;
            case ROOM_SWITCH_SEAT: scene.handleSwitchSeat(msgBody); break;
            case ROOM_PLAYER_LEAVE: scene.handlePlayerLeave(msgBody); break;
            case ROOM_PLAYER_BACK: scene.handlePlayerBack(msgBody); break;
            case ROOM_BE_BANKER: scene.handleBeBanker(msgBody); break;
            case ROOM_KICK: scene.handleKick(msgBody); break;
            case ROOM_EXP: scene.handleExpData(msgBody); break;
            case SOCIAL_EMO: scene.handleEmoData(msgBody); break;
            case SOCIAL_USE_ITEM: scene.handleSomeBodyUseItem(msgBody); break;
            case SOCIAL_FRIEND: scene.handleFriend(msgBody); break;
            case SOCIAL_DISMISS: scene.handleDismissData(msgBody); break;
            case GAME_STATUS: scene.handleGameStatus(msgBody); break;
            case GAME_RIFF: scene.handleRiff(msgBody); break;
            case GAME_SOMEBODY_BET: scene.handleSomebodyBet(msgBody); break;
            case GAME_BET_WAIT: scene.handleBetWait(msgBody); break;
            case GAME_BANKER_CARD: scene.handleBankerCard(msgBody); break;
            case GAME_DEAL_CARD: scene.handleDealCard(msgBody); break;
            case GAME_OPERATE_BUTTONS: scene.handleOperateButtonsShow(msgBody); break;
            case GAME_GIVE_CARD: scene.handleGiveCard(msgBody); break;
            case GAME_NEW_CARD: scene.handleNewCard(msgBody); break;
            case GAME_STOP_CARD: scene.handleStopCard(msgBody); break;
            case GAME_SOMEBODY_DOUBLE: scene.handleSomebodyDouble(msgBody); break;
            case GAME_SPLIT_CARD: scene.handleSplitCard(msgBody); break;
            case GAME_BUY_INSURANCE: scene.handleBuyInsurance(msgBody); break;
            case GAME_RESULT: scene.handleResult(msgBody); break;
            case LOTTERY_VALUE: scene.flashlotteryValue(msgBody); break;
            case LOTTERY_BUY: scene.BuyLottery(msgBody); break;
            case LOTTERY_AWARD: scene.LotteryAward(msgBody); break;
            case BAST_DISMISS_ALL: scene.handleBast_dismissAll(msgBody); break;
            case BAST_GAME_OVER: scene.handleBastGameOver(msgBody); break;
            case BAST_LAST_ROUND: scene.handleBastLastRound(msgBody); break;
            case CRAZY_TASK: scene.handleCrazyTaskdata(msgBody); break;
            case CRAZY_TASK_AWARD: scene.handleCrazyTaskWarddata(msgBody); break;
            case GAMBLERS_DUEL_OVER: scene.handleGamblersDulGameOverdata(msgBody); break;
            // An unknown head is only logged, so a new command from the server does not stop the
            // frames after it.
            default: Debuger.LogWarning("Unknown table command " + msgHead); break;
        }
    }
}
