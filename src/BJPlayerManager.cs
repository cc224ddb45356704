/*
 * Keeps the table state of a six-seat card room and turns server messages into changes on the seat
 * objects. Slot 0 of seatList is the banker and slots 1 to 5 are players, and seatButtonList is
 * laid out the same way, so one position number picks both a seat and its sit-down button. The
 * handlers decode JSON strings with MiniJSON into Hashtable or ArrayList, find the seat's
 * GameObject by position and pass the data to its BJGamePlayer component. handleBankerCard queues
 * the banker's cards and sets a flag, so the next handleDealCard keeps them, adds seats 1 to 5 and
 * starts the dealCard coroutine. reset destroys the seats and rebuilds the empty slots so another
 * room can be entered.
 */
using System;
using Cyrador;
using Cyrador.Game;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Player manager：管理游戏状态数据
/// </summary>
public class BJPlayerManager : MonoBehaviour
{
	/// <summary>
	/// The local user's Player. It is set when a player-list entry or a join message carries
	/// UserData.username, and it is null again after Start or reset; getSelfGamePlayer and the bet
	/// and result handlers read its pos.
	/// </summary>
	public static Player selfPlayer = null;

	/// <summary>
	/// Queue of DealPokerInfo entries that handleBankerCard and handleDealCard fill and the
	/// dealCard coroutine plays in order.
	/// </summary>
	readonly ArrayList dealPokerList = new ArrayList();
	/// <summary>
	/// Username to Player for everyone in the room, seated or not. Entries are added with
	/// Hashtable.Add, which throws if the key is already there, so a username must not arrive twice
	/// before it is removed.
	/// </summary>
	readonly Hashtable playerTable = new Hashtable();
	/// <summary>
	/// Index i holds the sit-down button of seat i. Index 0 is always null because the banker seat
	/// has no button.
	/// </summary>
	readonly ArrayList seatButtonList = new ArrayList();

	/// <summary>
	/// Index is the seat position: 0 is the banker and 1 to 5 are players; an empty seat holds
	/// null. initSitButtons leaves it with 6 entries, and handlers index it directly, so a position
	/// outside 0 to 5 throws.
	/// </summary>
	public ArrayList seatList = new ArrayList();

	private int currentActionIndex = -1;

	private bool _playerLeave = false;

	public bool playerLeave
	{
		get
		{
			return _playerLeave;
		}
		set
		{
			_playerLeave = value;
		}
	}

	private volatile bool IsSelfBanker = false;

	/// <summary>
	/// Setting this also syncs BJGameBeBankerButton: true sets its status to 2, and false resets it
	/// to 0 only when it was 2, so any other status is left as it is.
	/// </summary>
	public bool isSelfBanker
	{
		get
		{
			return IsSelfBanker;
		}
		set
		{
			IsSelfBanker = value;
			// A Unity Object converts to false when it is null or destroyed, so nothing is synced
			// when no such button exists.
			if (BJGameBeBankerButton.intance)
			{
				BJGameBeBankerButton beBanker = BJGameBeBankerButton.intance;
				if (IsSelfBanker)
				{
					beBanker.status = 2;
				}
				else
				{
					if (beBanker.status == 2)
						beBanker.status = 0;
				}
			}
		}
	}

	private int selfPlayerPos = -1;

	private long selfRecord = -1;

	/// <summary>
	/// Set by handleBankerCard and cleared at the end of handleDealCard. While it is true,
	/// handleDealCard keeps the queued banker cards and skips cardArr[0].
	/// </summary>
	private bool isDealBankerCard = false;

	/// <summary>
	/// The first players list after Start or reset builds the table, and later lists only update
	/// it; reset sets this back to false.
	/// </summary>
	private bool isInitPlayerListDone = false;

	/// <summary>
	/// Switched to the acting seat on every turn message in handleGiveCard.
	/// </summary>
	public BJGameLightController currentPosLight;

	public GameObject sitParent;
	/// <summary>
	/// Shown while slot 0 holds the system banker, hidden by playerSeat when a player takes seat 0,
	/// and shown again by cleanSeat when that player leaves.
	/// </summary>
	public GameObject sysBanker;

	/// <summary>
	/// Copied from the isSystemBanker flag that initSysPlayer has just set to true.
	/// </summary>
	public static bool isSysBanke = false;

	/// <summary>
	/// Set when a level-up message for the local user arrives; this class never clears it.
	/// </summary>
	public static bool islevelUp = false;

	public Transform sitParents;
	public Transform PlayerParent;
	public Transform chipsParent;
	public Transform pokersParent;
	public Transform OperateButtParent;
	public Transform BetButtParent;
	public Transform pokerInfoParent;

	public Transform anim_3dParent;
	/// <summary>
	/// 初始化场景的时候加载的东西obj
	/// </summary>
	public static GameObject gameloadObj;

    /// <summary>
    /// 设置每个玩家在的位置
    /// </summary>
    /// <param name="position">设置每个玩家位置</param>
    /// <returns></returns>
    public bool CheckSeatList(int position)
    {
        // Returns true only when the slot holds an object that has a BJGamePlayer. Handlers call
        // it before forwarding so an empty seat is skipped, but the position itself must be inside
        // seatList or the indexer throws.
        if (seatList[position] == null)
        {
            Debuger.Log("BJPlayerManager don,t Intance");
            return false;
        }

        if (((GameObject)seatList[position]).GetComponent<BJGamePlayer>() == null)
        {
            return false;
        }
        return true;
    }

	/// <summary>
	/// 获取单例模式
	/// </summary>
	/// <returns>获取对象</returns>
	public static BJPlayerManager instance = null;
	/// <summary>
	/// Awake stores the scene component here, so once that object has woken, every call returns it.
	/// </summary>
	public static BJPlayerManager GetInstance()
	{
		if(instance == null)
		{
			instance = new BJPlayerManager();
		}
		return instance;
	}

	/// <summary>
	/// Static callers and the instance.X uses inside this class, in AddShield and handleDismissMsg,
	/// rely on this assignment.
	/// </summary>
	void Awake() {
		instance = this;
	}

	// Use this for initialization
	void Start()
	{
		// initSitButtons appends to seatList and seatButtonList, so it has to run on empty lists,
		// as it does at start-up and at the end of reset.
		sysBanker.SetActive (true);
		selfPlayer = null;
		initSitButtons ();
		playerLeave = false;
	}

	/// <summary>
	/// When no object named Canvas exists, nothing is shown and gameloadObj keeps its old value.
	/// </summary>
	public static void cloneloading() {		
		var canvasobj = GameObject.Find ("Canvas");
		if (canvasobj != null) {
			gameloadObj = FPAlertDialog.showloading2(canvasobj.transform,Vector2.zero,true);
		}
	}

	public void reset()
	{
		// reset undoes a room: it clears the per-round data while the seat objects still exist,
		// destroys the seats and buttons, empties every list and then rebuilds the empty slots.
		if (BJGameSelfManager.instance != null)
		{
			BJGameSelfManager.instance.leveling.gameObject.SetActive(false);
		}
		selfRecord = -1;
		isInitPlayerListDone = false;
		selfPlayer = null;
		currentActionIndex = -1;
		selfPlayerPos = -1;
		beforeSeat = null;
		selfPlayer = null;
		BJGameSelfManager.isOK = false;


		// This has to come before the seats are destroyed, because it calls cleanBetInfo on every
		// seat object still in seatList.
		cleanDataForNextRound();
		foreach (GameObject seat in seatList)
		{
			if (seat != null)
			{
				// DestroyImmediate removes the seat at once instead of at the end of the frame,
				// before initSitButtons below creates the new banker seat.
				DestroyImmediate(seat);
			}
		}

		foreach (GameObject seatButton in seatButtonList)
		{
			if (seatButton != null)
			{
				// The old buttons go after 0.1 seconds; the list is cleared below, so nothing
				// refers to them once the new buttons exist.
				Destroy(seatButton, 0.1f);
			}
		}
		Resources.UnloadUnusedAssets();
		//为了通关多个房间
		playerTable.Clear();
		// initSitButtons appends, so without these clears the new slots would land at indices 6 to
		// 11 and every position lookup would hit the old entries.
		seatList.Clear();
		seatButtonList.Clear();
		dealPokerList.Clear();

		initSitButtons();
	}

	/// <summary>
	/// Inits the sys player. * 
	/// </summary>
	/// <param name="ispos"> ispos 是True，会add列表</param>
	private void initSysPlayer(bool ispos = true)
	{ GameObject panelsObject = GameObject.Find("Canvas/GamePanel/playersContralsPanel");

        // The system banker is parented to the players-controls panel found by path, not to
        // PlayerParent as seated players are.
        GameObject bankerObj = (GameObject)Instantiate(Resources.Load("GamePrefab/BJGamePlayerprefab"));
		bankerObj.transform.SetParent(panelsObject.transform);		
		// handleResult recognises the system banker by this name, while playerSeat names a player
		// banker BJGamePlayerprefab0.
		bankerObj.name = "BJGamePokersSetPrefab_0";
		bankerObj.transform.localScale = new Vector3(1f, 1f, 1f);
		bankerObj.transform.localPosition = BJGameConfigs.getSeatPos(0);
		
        bankerObj.GetComponent<BJGamePlayer>().isSystemBanker = true;
		isSysBanke = bankerObj.GetComponent<BJGamePlayer>().isSystemBanker;
        // With ispos true, the banker is appended, which is slot 0 only while seatList is empty,
        // as on first build. With false, it overwrites slot 0, which is how cleanSeat restores it.
        if (ispos)
		{
			seatList.Add (bankerObj);
        }
        else
        {
			seatList[0] = bankerObj;
		}
	}
	/// <summary>
	/// Inits the sit buttons. * 6个按钮
	/// </summary>
	public void initSitButtons()
	{
		// A null goes in first so that button i lines up with seat i; initSysPlayer then puts the
		// banker at seatList index 0.
		seatButtonList.Add(null);
		initSysPlayer();
		// Seats 1 to 5 each get button prefab BJGameSitButt_i, told its own position, plus a null
		// seat placeholder, so both lists end with 6 entries.
		for (int i = 1, indexMax = 6; i < indexMax; ++i)
		{
			string name = "GamePrefab/BJGameSitButt_" + i;
			GameObject sitObj = FPanelHelper.CloneObj(sitParent.transform, name);
			sitObj.transform.localPosition = BJGameConfigs.getSitButtonPos(i);
			sitObj.GetComponent<BJGameSitDownButton>().pos = i;
			seatButtonList.Add(sitObj);
			seatList.Add (null);
		}
	}
	/// <summary>
	/// Players the seat. * 坐下 
	/// </summary>
	/// <param name="pos">Position.座位初始化 按钮</param>
	/// <param name="player">Player.</param>
	/// <param name="isShowEffect">是否显示特效.</param>
	public void playerSeat(int pos, Player player, bool isShowEffect = true)
	{
		// isEmpty is true when the seat slot is empty; when false, the object already there is
		// destroyed below before the new one takes the slot.
		bool isEmpty = (GameObject)seatList[player.pos] == null ? true : false;


		// Callers always pass pos equal to player.pos, so the emptiness test above and the slot
		// written here are the same seat.
		GameObject playerObj = (GameObject)Instantiate(Resources.Load("GamePrefab/BJGamePlayerprefab"));
		playerObj.name = "BJGamePlayerprefab" + pos;
		playerObj.transform.SetParent(this.PlayerParent);
		playerObj.transform.localPosition = BJGameConfigs.getSeatPos(pos);
		playerObj.transform.localScale = Vector3.one;
		playerObj.GetComponent<BJGamePlayer>().player = player;

		playerObj.GetComponent<BJGamePlayer>().head.showEffect(isShowEffect);

		// A new object is built first and then replaces the old occupant, which is destroyed at
		// once.
		if (!isEmpty)
		{
			DestroyImmediate((GameObject)seatList[pos]);
			seatList[pos] = null;
		}

		seatList[pos] = playerObj;
		// Only for the local user: isSelfBanker becomes true at seat 0 and false elsewhere, and a
		// sure-bet button is placed for that seat. Clicking it calls okBetButtonClicked, and
		// BJGameSelfManager on this GameObject receives it.
		if (player.username.Equals(UserData.username))
		{
			isSelfBanker = pos == 0 ? true : false;
			
			GameObject sureBetPrefab = (GameObject)GameObject.Instantiate(Resources.Load("GamePrefab/sureBetPrefab"));
			sureBetPrefab.transform.SetParent(pokerInfoParent);
			sureBetPrefab.transform.localPosition = BJGameConfigs.getSureBetButtonPos(pos);
			sureBetPrefab.transform.localScale = new Vector3(1f, 1f, 1f);
			UUIEventListener.Get(sureBetPrefab).onClick += (go) =>
			{
				BJGameSelfManager.instance.okBetButtonClicked();
			};
			base.gameObject.GetComponent<BJGameSelfManager>().createSureButton(sureBetPrefab);

		}

		// A player seat hides its sit-down button. Seat 0 instead hides the system banker marker
		// until cleanSeat brings it back.
		if (pos != 0 && pos < 6)
		{
			
			((GameObject)seatButtonList[pos]).SetActive(false);

		}
		else if (pos == 0)
		{ 
			sysBanker.SetActive (false);

		}
	}


	/// <summary>
	/// 坐下按钮被点击执行该方法
	/// </summary>
	/// <param name="pos">Position.哪个位置</param>
	public void sitDownButtonClicked(int pos)
	{
		try{
			// Once the bet is confirmed (isOK), a message is shown instead of a sit-down request.
			// isOK is cleared each round by cleanDataForNextRound. A missing Socket object throws
			// here; the exception is caught and logged.
			if(BJGameSelfManager.isOK)
			{
				GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("ChangeSitNext",string.Empty));
			}
			else 
			GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().sendSitDown(pos);
			
		}catch(Exception e) {
			Debuger.LogWarning(e.ToString());
		}
	}

	/// <summary>
	/// Handles the players list. * 处理返回的玩家列表
	/// </summary>
	/// <param name="jsonStr">返回的玩家列表数据.</param>
	public void handlePlayersList(string jsonStr)
	{
		// The first list after Start or reset builds the seats, and each later one refreshes gold
		// and moves the buffered bet total.
		if (isInitPlayerListDone)
		{
			handleUpdatePlayersList(jsonStr);//更新列表
		}
		else
		{
			handleInitPlayersList(jsonStr);//初始化列表
			isInitPlayerListDone = true;
		}
	}
	/// <summary> 
	/// Handles the switch seat. * 处理交换座位
	/// </summary>
	/// <param name="username">用户名</param>
	/// <param name="toPos">座位的位置，交换到那个位置</param>
	public void handleSwitchSeat(string username, int toPos)
	{
		// The username must be in playerTable. The old seat is cleared first, then the player sits
		// at toPos if it is 0 to 5.
		Player p = (Player)playerTable[username];
		cleanSeat(p);
		// In the stand-up branch, p.pos still holds the old seat when playerselfLeave runs,
		// because p.pos changes only afterwards. For example, with an old seat of 3 and toPos of
		// -1, seat 3 is cleared, playerselfLeave(3,false) is called and then pos becomes -1.
		if (toPos < 6 && toPos >= 0)
		{
			p.pos = toPos;
			playerSeat(toPos, p);
			BJGameSelfManager.instance.playerselfLeave(p.pos, false);
		}
		else
		{
			BJGameSelfManager.isOK = false;
			BJGameSelfManager.instance.playerselfLeave(p.pos, false);
		}
		p.pos = toPos;
	}

	/// <summary>
	/// 处理发牌
	/// </summary>
	/// <param name="dealCardStr">Deal card string.是服务器发来的发牌数据Hashtable类型</param>
	public void handleDealCard(string dealCardStr)
	{
		// With no banker cards waiting, leftovers from an earlier deal are dropped; otherwise the
		// banker entries stay at the head of the queue.
		if (!isDealBankerCard)
			dealPokerList.Clear();

		Hashtable dealInfo = MiniJSON.jsonDecode(dealCardStr) as Hashtable;
		ArrayList cardArr = (ArrayList)dealInfo["cardArr"];
		int begin = 0;
		if (isDealBankerCard) begin = 1;
	
		// cardArr is indexed by seat and must hold 6 entries. A seat whose entry has no Part1 gets
		// no cards.
		for (int i = begin; i < 6; i++)
		{
			Hashtable cardInfo = (Hashtable)cardArr[i];//接受玩家的信息
			// The cards are queued seat by seat, each tagged with its seat and its hand's
			// CardType. For example, 2 queued banker cards followed by 2 cards each for seats 1
			// and 3 give the order 0,0,1,1,3,3.
			if (cardInfo.Contains("Part1"))
			{
				ArrayList cardList = (ArrayList)cardInfo["Part1"];
				long cardtype = Convert.ToInt64(cardInfo["CardType"]);

				for (int j = 0; j < cardList.Count; j++)
				{
					DealPokerInfo info = new DealPokerInfo();
					info.pos = i;
					info.index = cardList[j].ToString();
					info.cardType = (int)cardtype;
					dealPokerList.Add(info);
				}
			}
		}
		// Cleared so that the next round's deal starts from an empty queue unless new banker cards
		// come first.
		isDealBankerCard = false;
        // The coroutine is started by name so that cleanDataForNextRound can stop it with
        // StopCoroutine("dealCard").
        StartCoroutine("dealCard");
	}

  public IEnumerator dealCard()
    {
        // Each entry plays a sound, gives the card to the seat when that seat exists and has a
        // BJGamePlayer, and then waits 0.23 seconds, skipped seats included. For example, 6 cards
        // take about 1.4 seconds.
        for (int i = 0; i < dealPokerList.Count; ++i)
        {
            DealPokerInfo dealPokerInfo = (DealPokerInfo)dealPokerList[i];
             SoundsManager.FLY_CARD();
            if (seatList.Count > dealPokerInfo.pos)
            {
                if (dealPokerInfo != null)
                {
                    GameObject seat = seatList[dealPokerInfo.pos] as GameObject;
                    if (seat != null && seat.GetComponent<BJGamePlayer>() != null)
                    {
                        seat.GetComponent<BJGamePlayer>().dealCard(dealPokerInfo.index, 0, dealPokerInfo.cardType);
                    }
                }
            }
			yield return new WaitForSeconds(0.23f);//发牌时间有一定的间隔
        }
    }


	/// <summary>
	/// 处理下注，包括自己和别人 *
	/// </summary>
	/// <param name="betStr">返回下注数据.</param>
	public void handleSomebodyBet(string betStr)
	{
		// A string that does not decode to an object is ignored. The result codes below are 0 for
		// accepted, 1 or 2 for a state refusal, 3 or 4 for too little money, 5 for below the
		// minimum bet and 7 for the speed limit.
		Hashtable betStrInfo = MiniJSON.jsonDecode(betStr) as Hashtable;
		if (betStrInfo == null)
		{
			return;
		}
        Debuger.Log("handleSomebodyBet---" + betStrInfo.toJson());
		int res = Convert.ToInt32(betStrInfo["result"]);
		int pos = Convert.ToInt32(betStrInfo["nPos"]);
		long golds =long.Parse(betStrInfo["nBet"].ToString());
		// The lookup by name finds the same BJGameSelfManager that the other branches reach
		// through base.gameObject and BJGameSelfManager.instance.
		BJGameSelfManager self = GameObject.Find("GameSceneManager").GetComponent<BJGameSelfManager>();
		
		if (res == 0) //允许下注
		{
            Debuger.Log("{}{}{}{}{{{{{{{{{{{{{{{{{" + golds);
			// selfPlayer must already be set. The local bet refreshes the self labels, resets
			// selfBetTotal when it matches the accepted amount and adds to lastBetBufferTotal,
			// which handleUpdatePlayersList later moves into lastBetTotal.
			if (pos == (selfPlayer.pos))
			{
				base.gameObject.GetComponent<BJGameSelfManager>().SelfPlaylabsReq();

				if (base.gameObject.GetComponent<BJGameSelfManager>().selfBetTotal == golds)
					base.gameObject.GetComponent<BJGameSelfManager>().selfBetTotal = 0;
				BJGameSelfManager.lastBetBufferTotal += golds;
			}
			else
			{
                if (CheckSeatList(pos))
                {
                    ((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().betCoins(golds);
                }
			}
		}
		else if (res <= 2)//游戏状态不允许下注
		{
			// res 0 was handled above, so this branch takes 1, 2 and any negative code.
			GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("betResult" + res, string.Empty));
		}
		else if (res == 3 || res == 4)//你的钱不够
		{

			// The bet is undone locally: the confirm button is hidden, isOK is cleared, the chips
			// fly back and gold updates after 0.5 seconds, and the chip buttons return.
			GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("betResult" + res, string.Empty));
			if (self.okBetButton != null)
			{
				self.okBetButton.SetActive(false);
			}
			BJGameSelfManager.isOK = false;

			// getSelfGamePlayer returns null for the banker seat, so this delayed call assumes the
			// local user sits at 1 to 5.
			FrameDelayCall.AddTime(() =>
			{
				getSelfGamePlayer().chipsToSelf();
				getSelfGamePlayer().updateGold(golds);
			}, 0.5f);
			self.switchButtonsShow(BJGameSelfManager.ButtonShow.BS_CHIPS);
		}
		else if (res == 5)//你的下注小于最小下注
		{
			// The same undo as for codes 3 and 4, with the message formatted from the room's low
			// bet.
			if (self.okBetButton != null)
			{
				self.okBetButton.SetActive(false);
			}
			BJGameSelfManager.isOK = false;

			FrameDelayCall.AddTime(() =>
				{
					getSelfGamePlayer().chipsToSelf();
					getSelfGamePlayer().updateGold(golds);
				}, 0.5f);
			self.switchButtonsShow(BJGameSelfManager.ButtonShow.BS_CHIPS);
			GameIPHONEMessageShowBoard.showBoard(string.Format(LangPack.getLang("betResult5", string.Empty), 
			                                                   NumberUtil.formatLongNumber(RoomData.currentChannelInfo.lowBet.ToString (), 6)));
		}
        else if (res == 7)//不允许超速下注，最大250筹码
        {
            // Code 7 only acts in the is_EnterBastRoom room; elsewhere it passes silently.
            if (BJGameSceneManager.intance.is_EnterBastRoom)
            {
                FrameDelayCall.AddTime(() =>
                {
                    getSelfGamePlayer().chipsToSelf();
                    getSelfGamePlayer().updateGold(golds);
                }, 0.5f);
                self.switchButtonsShow(BJGameSelfManager.ButtonShow.BS_CHIPS);
                GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("betResult7", string.Empty));
            }
        }
		else
		{
			// Any other code, such as 6 or 8 and above, shows a generic message.
			GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("otherResult", string.Empty));
		}
	}


	/// <summary>
	/// Handles the give card.*  处理转牌通知 只是处理每个玩家的回合操作
	/// </summary>
	/// <param name="givecardStr">服务器返回的转牌数据.</param>
	public void handleGiveCard(string givecardStr)
	{

		Debuger.Log("____handleGiveCard_______:" + givecardStr);
		Hashtable giveInfo = MiniJSON.jsonDecode(givecardStr) as Hashtable;
		// pTime and costTime go straight to the seat's startCount; split selects which hand is
		// lit.
		int pos = Convert.ToInt32(giveInfo["nPos"]);
		int pTime = Convert.ToInt32(giveInfo["pTime"]);
		int cosTime = Convert.ToInt32(giveInfo["costTime"]);
		int split = Convert.ToInt32(giveInfo["split"]);
		// The previous acting seat's countdown stops before the new seat is recorded. When the new
		// slot is empty, beforeSeat keeps the old seat.
		if (beforeSeat != null)
			beforeSeat.GetComponent<BJGamePlayer>().stopCount();

		if (seatList[pos] != null)
		{
			beforeSeat = (GameObject)seatList[pos];
		}
		if (CheckSeatList (pos))
        {
            ((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().startCount(pTime, cosTime, split);
        }
        
		// Cards are zoomed only when the message has no cardnum key.
		lightCurrentPokers(pos, split, !giveInfo.ContainsKey ("cardnum"));
		currentPosLight.switchLight(pos);
		// Insurance results buffered since the last turn message are applied on each turn switch.
		handleInsuranceData (pos);
	}

	/// <summary>
	/// Handles the insurance data. * 处理保险结果，判断是否是最后一个来的时候处理这次保险
	/// </summary>
	/// <param name="mPos">M position.-1不是最后一家，其他的值是有自己的位置</param>
	private void handleInsuranceData(int mPos) {

		long bossGolds = 0l;
		// InsuranceData holds the raw strings from handleBuyInsurance. Each entry's nCoins goes to
		// its seat, and the sum goes to a player banker. For example, entries of 100 and 50 give
		// bossGolds 150.
		if (InsuranceData.Count > 0)
		{
			 for (int i = 0; i < InsuranceData.Count;++i) {
				string str = InsuranceData[i];
				Hashtable bossInfo = MiniJSON.jsonDecode(str) as Hashtable;
				Debuger.Log("json==>" + bossInfo.toJson());
				// When a string does not decode to an object, the method returns early and the
				// buffer is not cleared.
				if (bossInfo == null)
				{
					return;
				}
				
				int res = Convert.ToInt32(bossInfo["Result"]);
				int pos = Convert.ToInt32(bossInfo["nPos"]);
				long golds = Convert.ToInt64(bossInfo["nCoins"]);
				
				bossGolds = bossGolds + golds;
				((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().handleInsuranceResult(golds);
			
			}
			// Clearing makes each buffered result apply once.
			InsuranceData.Clear();
			 // Only a seated player banker, with that object name (playerSeat's), gets the summed result.
			 if (((GameObject)seatList[0]).name == "BJGamePlayerprefab0") {
				
				((GameObject)seatList[0]).GetComponent<BJGamePlayer>().handleBossResult(bossGolds);
			}
		}
	}
	/// <summary>
	/// 清除数据
	/// </summary>
	public void cleanDataForNextRound()
	{
		// Stops dealing, clears the bet info on every seat and empties the insurance buffer and
		// the acting seat. reset relies on this running while the seats still exist.
		BJGameSelfManager.isOK = false;
        StopCoroutine("dealCard");
		foreach (GameObject seat in seatList)
		{
			if (seat != null)
			{
				seat.GetComponent<BJGamePlayer>().cleanBetInfo();
			}
		}
		InsuranceData.Clear();
		beforeSeat = null;
      
	}

	/// <summary>
	/// Handles the somebody double. * 处理双倍加注
	/// </summary>
	/// <param name="doubleStr">服务器返回的数据如下：</param>
	public void handleSomebodyDouble(string doubleStr)
	{
        Debuger.Log("double-----"+doubleStr);
		Hashtable doubleInfo = MiniJSON.jsonDecode(doubleStr) as Hashtable;
		int res = Convert.ToInt32(doubleInfo["Result"]);
		// A double message without nPos is ignored. cardArr is forwarded as its raw string, and
		// long.Parse throws when nCoins is not a number.
		if (!doubleInfo.ContainsKey("nPos"))
			return;
		int pos = Convert.ToInt32(doubleInfo["nPos"]);
		string cardArr =doubleInfo["cardArr"].ToString();
		long golds = long.Parse(doubleInfo["nCoins"].ToString());
		
		if(CheckSeatList(pos))
		{
            ((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().showDouble(cardArr, golds);	
		}
	}
	/// <summary>
	/// 处理发牌消息 处理继续要牌玩家的牌叠加问题（顺序问题是服务器保证的）
	/// </summary>
	/// <param name="newCardStr">New card string.</param>
	public void handleNewCard(string newCardStr)
	{
		Hashtable newCardInfo = MiniJSON.jsonDecode(newCardStr) as Hashtable;
		if (newCardInfo == null)
		{
			return;
		}
		int res = Convert.ToInt32(newCardInfo["Result"]);
		// Only result 0 adds a card; the server keeps the cards in order, as the summary says.
		if (res == 0)
		{
			int pos = Convert.ToInt32(newCardInfo["nPos"]);
			string cardArr = newCardInfo["cardArr"].ToString();
			int split = Convert.ToInt32(newCardInfo["split"]);
			int cardType = Convert.ToInt32(newCardInfo["CardType"]);
			if(CheckSeatList(pos))
            {
                ((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().getNewCard(cardArr, split, cardType);
            }
		}
	}
	//踢人举手
	public void handleDismissMsg(string data)
	{
		Hashtable res = MiniJSON.jsonDecode(data) as Hashtable;
		if (res == null)
		{
			return;
		}
		// result 0 is a successful kick; kname is the kicked player and uid and kuid are compared
		// with the local user below.
		int result = Convert.ToInt32(res["res"].ToString());
		if (result == 0)
		{
			string kname = res["kname"].ToString();
            string nickname = WWW.UnEscapeURL(res["nickname"].ToString());
			long stone = Convert.ToInt64(res["stone"].ToString());
			int kuid = Convert.ToInt32(res["kuid"].ToString());
			int uid = Convert.ToInt32(res["uid"].ToString());
			int pos = Convert.ToInt32(res["pos"].ToString());
			int vip = Convert.ToInt32(res["vip"].ToString());
			int type = Convert.ToInt32(res["type"].ToString());
			// The kicked player must be in playerTable. Their seat is captured before anything
			// changes, so the animation runs from seat pos in the message to that seat.
			Player p = (Player)playerTable[kname];
			int Clearpos = p.pos;
			try
			{
				GameObject obj = GameObject.Instantiate(Resources.Load("GamePrefab/DismissAnimPrefab")) as GameObject;
				obj.transform.parent = BJPlayerManager.instance.PlayerParent;
				obj.transform.localScale = new Vector3(1f, 1f, 1f);
				obj.transform.localPosition = BJGameConfigs.getSeatPos(pos);
				Vector3 self_moveto = Vector3.zero;
				self_moveto = BJGameConfigs.getSeatPos(Clearpos);
			    // The sound is timed to the 0.7-second move passed to MoveDismissAnim below.
			    FrameDelayCall.AddTime(() =>
				{
					SoundsManager.RewardDismissSound();
				}, 0.7f);
				if(HallInfo.instance.player.uid == uid)
                    GameIPHONEMessageShowBoard.showBoard(string.Format(LangPack.getLang("DismissResult" + result, string.Empty)));

                // When the animation ends, the seat is cleared and the player removed. If the
                // local user is kuid, the dismissal is marked for Lua and the game quits 1.2
                // seconds later.
                obj.GetComponent<DismissAnim>().MoveDismissAnim(self_moveto, 0.7f, delegate
				{
					cleanSeat(p);
					playerTable.Remove(kname);
	                if(HallInfo.instance.player.uid == kuid)
					{
						LuaHelper.TPlayer_isDismiss = true;
						LuaHelper.TPlayer_nickName = nickname;
                        FrameDelayCall.AddTime(() =>
						{

							BJGameSceneManager.intance.QuitGame();
						},1.2f);
					}
				});
				// type 0 refreshes the viptusers count for a local user of VIP 1 to 5. type 1
				// deducts stone from the local stones when it is above 0, or else uses one
				// TcardNum when any are left.
				if(type == 0)//monthVip,消耗钥匙
				{
					if(HallInfo.instance.player.uid == uid && vip >=1 &&vip <6)
					{
						AgainRequireUrl();
					}
				}else if(type == 1)//省钱卡
				{
					if(stone >0)
					{
                        if (HallInfo.instance.player.uid == uid)
                        {
                            HallInfo.instance.player.stones -= stone;
                        }

							
					}else if(stone == 0 && HallInfo.instance.player.uid == uid && HallInfo.instance.player.TcardNum > 0)
					{
						HallInfo.instance.player.TcardNum -= 1;
					}
				}

			}catch(Exception e) {
				Debuger.LogError("_____Bug______" + e.ToString());
			}	
		}
		else if (result >= 2)
		{

            // result 1 does nothing. Codes 6 and 7 open a dialog whose confirm calls ShowTips; the
            // text adds spendStones, formatted with 5, when TcardNum is 0, and spendStones1
            // otherwise. Other codes of 2 and above only show a message.
            if (result == 7 || result == 6)
            {
                if (HallInfo.instance.player.TcardNum == 0)
                {
                    FPAlertDialog.showDialog(base.gameObject,new EventTriggerListener.VoidDelegate(ShowTips), FPAlertDialog.AlertStyle.Message, LangPack.getLang("DismissResult" + result, string.Empty)+ (string.Format(LangPack.getLang("spendStones", string.Empty), 5)), false);

                }
                else
                {
                     FPAlertDialog.showDialog(base.gameObject,new EventTriggerListener.VoidDelegate(ShowTips), FPAlertDialog.AlertStyle.Message, LangPack.getLang("DismissResult" + result, string.Empty)+ LangPack.getLang("spendStones1", string.Empty), false);

                }
            }

            else
                GameIPHONEMessageShowBoard.showBoard(string.Format(LangPack.getLang("DismissResult" + result, string.Empty)));

		}
	
	}

    private void ShowTips(GameObject obj)
	{
		// Tpos starts at -1, so nothing is sent until some code sets a seat above 0; seat 0 is
		// never sent.
		if (Tpos > 0)
		{
			GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().sendDismiss(Tpos, 1);
		}
	}

    /// <summary>
    /// Read by ShowTips when the dismiss dialog is confirmed.
    /// </summary>
    public int Tpos = -1;
	//请求TUser列表
    private void AgainRequireUrl()
	{

		// The request carries the session key, while the log line below prints the URL without it.
		string tUserInfoUrl = Configs.HttpServerUrl + "/main/ajax.php?r=vipTUser&sk="+UserData.sessionKey;
		Debuger.Log("_____踢人成功后再次请求PHP______AgainRequireUrl:" + Configs.HttpServerUrl + "/main/ajax.php?r=vipTUser");
		BJRequestURL.RequestTextUrl(tUserInfoUrl, new HttpRequestCallBack(
			delegate(System.Object data)
			{
				// A null reply leaves viptusers unchanged; otherwise the viptusers field is parsed
				// into the hall's Player.
				if (data == null)
				{
					return;
				}
				string res = data.ToString();
				Hashtable tInfo = MiniJSON.jsonDecode(res) as Hashtable;
				int viptusers = Convert.ToInt32(tInfo["viptusers"].ToString());
				HallInfo.instance.player.viptusers =viptusers;
			}));
	}

	/// <summary>
	/// Handles the game message. * 处理游戏消息type:1是其他玩家离开，0其他玩家进入，2其他玩家主动离开和被挤走
	/// </summary>
	/// <param name="someBodyInRoomStr">Some body in room string. * 进入房间，某玩家的进入和退出的消息</param>
	///type: 3 是玩家升级，显示升级效果
	public void handleGameMsg(string someBodyInRoomStr)
	{
		Debuger.Log("someBodyInRoomStr=" + someBodyInRoomStr);
		Hashtable playerInfo = MiniJSON.jsonDecode(someBodyInRoomStr) as Hashtable;
		// type 0 is a join, 1 a leave notice, 2 a leave or being pushed out and 3 a level-up.
		int type = Convert.ToInt32(playerInfo["type"]);
		
		if (type == 0)
		{
			Player somebody = new Player();
			somebody.golds = long.Parse(playerInfo["nCoins"].ToString());
			somebody.username = playerInfo["username"].ToString();
            somebody.nickname = WWW.UnEscapeURL(playerInfo["nickname"].ToString());
			somebody.pos = Convert.ToInt32(playerInfo["nPos"]);
			somebody.vip = Convert.ToInt32(playerInfo["nVip"]);
		    // uid is set only when userid is present, and cleanSeat compares uid to decide whether
		    // to destroy a seat.
		    if(playerInfo.ContainsKey("userid"))
			{
				somebody.uid = Convert.ToInt32(playerInfo["userid"]);
			}
		    if (somebody.username.Equals(UserData.username))
			{
				selfPlayer = somebody;
			}
		    // A joining user who is already in the table makes Add throw; seating happens only for
		    // 0 to 5, so others stay as onlookers.
		    playerTable.Add(somebody.username, somebody);
		    if (somebody.pos < 6 && somebody.pos >= 0)
		    {
		        playerSeat(somebody.pos, somebody);	
		    }
		    
		}
		else if (type == 1)
		{
			string username = playerInfo["username"].ToString();
			int pos = Convert.ToInt32(playerInfo["nPos"]);
			// A leave notice only matters when the banker seat is emptied (empty username at pos
			// 0), which ends local banker status.
			if (username == string.Empty && pos == 0)
			{
				isSelfBanker = false;
			}
			
		}
		else if (type == 2)
		{
			string username = playerInfo["username"].ToString();
			// The username must be in playerTable. pos is captured before cleanSeat, since the
			// player's pos is read there.
			Player p = (Player)playerTable[username];
			int pos = p.pos;
			cleanSeat(p);
		    playerTable.Remove(username);
		   
		    // cleanSeat only destroys a seat when the uid matches, so the slot is destroyed again
		    // here while it still holds this player (another who took the seat keeps it). Slot 0 is
		    // left to cleanSeat, which puts the system banker back.
		    if (pos < 6 && pos > 0 && (GameObject)seatList[pos] != null && ((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().player.username == username)
		    {
				DestroyImmediate((GameObject)seatList[pos]);
				seatList[pos] = null;
		    }			
		}
		else if(type == 3)
		{
			// Level-up applies only to the local user. Gold shows only when seated at 1 to 5,
			// because getSelfGamePlayer returns null elsewhere.
			long LevelupCoins = Convert.ToInt64(playerInfo["golds"]);
			int curPlayerLevel = Convert.ToInt32(playerInfo["nLevel"]);
			string senduserName = Convert.ToString(playerInfo["username"]);
			if(senduserName == HallInfo.instance.player.username)
			{	
				Debuger.Log("someBodyInRoomStr=" + someBodyInRoomStr);
				
				if (getSelfGamePlayer())
				{
					getSelfGamePlayer().updateGold(LevelupCoins);
				}
				BJGameSelfManager.instance.PlaylevelAnim(curPlayerLevel,LevelupCoins);
				islevelUp = true;
			}
									
		}

	}
	/// <summary>
	/// Raw insurance-buy strings, stored in arrival order and drained by handleInsuranceData on the
	/// next turn message; cleanDataForNextRound also clears them.
	/// </summary>
	private List<string> InsuranceData = new List<string>();
	/// <summary>
	/// 处理保险消息
	/// </summary>
	/// <param name="buyInsuranceStr">Buy insurance string. 玩家的位置，money</param>
	public void handleBuyInsurance(string buyInsuranceStr)
	{
        // Empty strings are dropped. Every other string is buffered before decoding, so the
        // insurance step later applies it whatever its Result is.
        if (string.IsNullOrEmpty(buyInsuranceStr))
		{
			return;
		}

		InsuranceData.Add(buyInsuranceStr);
		Hashtable bossInfo = MiniJSON.jsonDecode(buyInsuranceStr) as Hashtable;
		int res = Convert.ToInt32(bossInfo["Result"]);
		// Only result 0 plays the bet sound and animates the insurance chips at the seat.
		if (res == 0)
		{
			int pos = Convert.ToInt32(bossInfo["nPos"]);
			string username = bossInfo["username"].ToString();
			long golds = long.Parse(bossInfo["nCoins"].ToString());
			SoundsManager.Player_Bet();

			((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().InsuranceBetCoins(golds);
		}
	}

	/// <summary>
	/// 处理比牌结果
	/// Dealcard 是玩家最后比牌，外部服务器发牌
	/// Handles the result. * 处理比牌
	/// </summary>
 public   void handleResult(string resultStr)
	{
		Debuger.Log("比牌结果==》" + resultStr);
		Hashtable resultInfo = MiniJSON.jsonDecode(resultStr) as Hashtable;//Json转化成hashtable
		ArrayList bSafeChip = new ArrayList();//庄家的保险筹码6个 外层列表
		// Five zero strings, one per seat from 1 to 5, so that bSafeChip[pos-1] gives 0 for every
		// seat when the message has no psafe.
		String bSafeChipTempStr = "[\"0\",\"0\",\"0\",\"0\",\"0\"]";//void的值

		// BossGolds is required; long.Parse throws when it is missing or not a number.
		long bossGolds = long.Parse(resultInfo["BossGolds"].ToString());//庄家的总金额
		long addSysChips = 0; //庄家窜换筹码
		// bosschip is optional and stays 0 when absent.
		if(resultInfo.Contains("bosschip")){
		addSysChips = Convert.ToInt64(resultInfo["bosschip"]);}
		// bsafe only feeds the local banker's record: each chip string plus bossGolds is added.
		// selfPlayer must be set.
		if (resultInfo.Contains("bsafe"))
		{
			bSafeChip = resultInfo["bsafe"] as ArrayList; //保险里面的筹码25 50 100 200 500 1000
			if (selfPlayer.pos == 0)
			{
				foreach (string chip in bSafeChip)
				{
					base.gameObject.GetComponent<BJGameSelfManager>().record += long.Parse(chip);
				}
				base.gameObject.GetComponent<BJGameSelfManager>().record += bossGolds;
			}
		}
		
		// When psafe is missing, the else branch replaces whatever bsafe stored with the zero
		// list, so the per-seat loop never reads bsafe.
		if (resultInfo.Contains("psafe"))
		{
			bSafeChip = resultInfo["psafe"] as ArrayList;
			// psafe holds seats 1 to 5, so a seat's entry is at pos-1, as in the per-seat reads below.
			if ((selfPlayer.pos < 6 & selfPlayer.pos > 0) && (bSafeChip.Count >= selfPlayer.pos) )
			{
				base.gameObject.GetComponent<BJGameSelfManager>().record += long.Parse(bSafeChip[selfPlayer.pos - 1].ToString());
			}
		}
		else
		{
			bSafeChip = MiniJSON.jsonDecode(bSafeChipTempStr) as ArrayList;
		}
		
		
		// The banker result is shown only when the message has Info.
		if (resultInfo.Contains("Info"))
		{
			ArrayList infoList = (ArrayList)resultInfo["Info"];
			foreach (Hashtable perInfo in infoList)//遍历hashtable中的列表
			{
				
				int pos = Convert.ToInt32(perInfo["nPos"]);
				long golds = long.Parse(perInfo["nPosGolds"].ToString());
				// Banker and out-of-range entries are skipped, so pos is 1 to 5 from here on.
				if (pos <= 0 || pos >= 6)
				{
					continue;
				}
				
			
				// 正常赔率计算 从player比牌的时候获取相应应该赔率
				long chip = long.Parse(bSafeChip[pos - 1].ToString());
				// With insurance (chip above 0), the seat first gets -chip/2; a draw or a loss
				// then sets golds to chip. For example, chip 100 and golds -200 give an insurance
				// result of -50, after which golds becomes 100 and is paid out below.
				int isSplit = Convert.ToInt32(perInfo["split"]);
				// A positive golds with insurance skips both inner branches, and only the payout
				// below runs.
				if (chip > 0)
				{
						
					//赢了
					((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().handleInsuranceResult(-chip / 2);
					// golds 0 with insurance becomes chip and goes to handleBJResult; a negative
					// golds with insurance becomes chip and goes to handleWinInsuranceResult.
					if (golds == 0)
					{
						
						//和局
						golds = chip;
						((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().handleBJResult(golds, isSplit);
					}
					else if (golds < 0)
					{
						
						//输了
						golds = chip;
						((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().handleWinInsuranceResult(golds, isSplit);
						
					}
					
				}
				else
				{
					
					((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().handleResult(golds, isSplit);
					
				}
				
				
				
				// Always true after the skip above; any positive golds, including one set from
				// chip, plays the banker-to-player chip animations.
				if (pos > 0 && pos <= 5)
				{
					if (golds > 0)
					{
						
						((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().BossToPlayerWinCoins(golds);
						((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().handleBossToPlayerChipsResult(golds);
					}
				}
				
				// The local seat adds the final golds, which may have been replaced by chip, to
				// the record and plays its own chip animation.
				if (pos == selfPlayer.pos)
				{
					base.gameObject.GetComponent<BJGameSelfManager>().record += golds;
					((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().handleAddSelfChipAnim(golds);
					ExternalInterface.callExtern (49, "rounds");
				}
				// Any blink above 0 places a shield over that seat.
				int blink = Convert.ToInt32(perInfo["blink"]);
				if (blink > 0)
				{
					AddShield(pos);
				}
			}
			// The banker result is shown once per round, after the player entries of Info.
			if (BJGameSceneManager.intance.is_EnterBastRoom)
			{
				// In the is_EnterBastRoom room, only the system banker, known by initSysPlayer's
				// object name, gets the result, and sysGolds takes bosschip.
				if (((GameObject)seatList[0]).name == "BJGamePokersSetPrefab_0")
				{
					((GameObject)seatList[0]).GetComponent<BJGamePlayer>().handleBossResult(bossGolds);
					BJGameSceneManager.intance.sysGolds = addSysChips; //庄家剩下的金额
					if (addSysChips <= 0)
					{
						BJGameSceneManager.intance.is_stopReconnect = true; //庄家的钱没了再连接socket，为了避免，庄家一直输，服务器会断连数据库
					}
				}
			}
			else
			{
				// In other rooms, only a player banker, named by playerSeat, gets the result.
				if (((GameObject)seatList[0]).name == "BJGamePlayerprefab0")
				{
					((GameObject)seatList[0]).GetComponent<BJGamePlayer>().handleBossResult(bossGolds);
				}
			}
		}
	}
	/// <summary>
	/// 给玩家添加保护罩
	/// </summary>
	/// <param name="pos">玩家位置</param>
	public void AddShield(int pos)
	{
		// instance.chipsParent is the awoken scene component's parent. The banker seat's shield is
		// turned 180 degrees on Z.
		SoundsManager.ShiledSound();
		GameObject shieldanim = GameObject.Instantiate(Resources.Load("ShieldPrefab")) as GameObject;
		shieldanim.transform.parent = instance.chipsParent;
		shieldanim.transform.localScale = new Vector3(1f, 1f, 1f);
		if (pos == 0)
		{
			shieldanim.transform.localRotation = Quaternion.Euler(0, 0, 180);
		}
		shieldanim.transform.localPosition = BJGameConfigs.getSeatPos(pos);
	}



	/// <summary>
	/// Handles the split card. *处理分牌
	/// </summary>
	/// <param name="spliteCardStr">Splite card string.</param>
	public void handleSplitCard(string spliteCardStr)
	{
		Hashtable splitCardInfo = MiniJSON.jsonDecode(spliteCardStr) as Hashtable;//contentData
		// Only result 0 acts, and the seat must be occupied. The second element of each part is
		// forwarded, so each part needs at least two entries.
		int res = Convert.ToInt32(splitCardInfo["Result"]);
		if (res == 0)
		{
			int pos = Convert.ToInt32(splitCardInfo["nPos"]);
			ArrayList part1 = splitCardInfo["part1"] as ArrayList;
			ArrayList part2 = splitCardInfo["part2"] as ArrayList;
			if (((GameObject)seatList[pos]) != null)
			{
				((GameObject)seatList[pos]).GetComponent<BJGamePlayer>().handleSplitCard(part1[1].ToString(), part2[1].ToString()); //显示两张牌，重新定位
			}
		}
	}
	/// <summary>
	/// 断线重连发的消息
	/// </summary>
	/// <param name="firsttimeStr">Firsttime string处理重连消息</param>
	public void handleInitGameStatus(string firsttimeStr)
	{
        // Restores the table after a reconnect from the room state. Empty strings are ignored.
        if (string.IsNullOrEmpty(firsttimeStr) )
		{
			return;
		}
      
		Hashtable roomStat = MiniJSON.jsonDecode(firsttimeStr) as Hashtable;
		int roomStatue = Convert.ToInt32(roomStat["roomState"]);


        Debuger.Log("firsttimeStr=" + firsttimeStr);
		
		
		
        // Buttons are hidden first; only the bet phase turns chip buttons back on below.
        GameObject.Find("GameSceneManager").GetComponent<BJGameSelfManager>().switchButtonsShow(BJGameSelfManager.ButtonShow.BS_NONE);
		ArrayList betInfoList;
		// From the deal up to, but not including, the result phase, both bets and cards are
		// restored. Other states, such as the result phase, only hide the buttons.
		if (roomStatue >= (int)BJGameSceneManager.GameStatus.GS_DEALCARD && roomStatue < (int)BJGameSceneManager.GameStatus.GS_RESULT)
		{
			betInfoList = (ArrayList)roomStat["BetInfo"];
			// BetInfo starts at seat 1 and must hold strings, at most 5 of them. cardArr below
			// starts at seat 0, the banker, and may hold at most 6 entries.
			int index = 1;
			foreach (string golds in betInfoList)//遍历hashtable中的列表
			{
				
                if (seatList[index] != null)
				    ((GameObject)seatList[index]).GetComponent<BJGamePlayer>().initCoins(golds);
				index++;	
				
			}
			ArrayList cardInfoArr = (ArrayList)roomStat["cardArr"];
			index = 0;
			foreach (Hashtable cardInfo in cardInfoArr)
			{
                if (seatList[index] != null)
                    ((GameObject)seatList[index]).GetComponent<BJGamePlayer>().initCards(cardInfo);
				index++;
			}
			if (BJGameSceneManager.intance.waitProgressController != null)
			{
				BJGameSceneManager.intance.waitProgressController.doneAnimation();
			}
			
			// The flag is set on BJGameSelfManager's operate-buttons manager after the restore.
			BJGameSelfManager.instance.operateButtonsManager.isMessageSend = true;
			
			
		}
			else if (roomStatue == (int)BJGameSceneManager.GameStatus.GS_BET || roomStatue == (int)BJGameSceneManager.GameStatus.GS_BETWAIT)
			{
				// GS_BET shows the chip buttons, while GS_BETWAIT restores only the placed bets.
				if (roomStatue != (int)BJGameSceneManager.GameStatus.GS_BETWAIT) {
					GameObject.Find ("GameSceneManager").GetComponent<BJGameSelfManager> ().switchButtonsShow (BJGameSelfManager.ButtonShow.BS_CHIPS);//显示筹码
				}
				betInfoList = (ArrayList)roomStat["BetInfo"];
				int index = 1;
				foreach (string golds in betInfoList)//遍历hashtable中的列表
				{
                    if (seatList[index] != null)
					    ((GameObject)seatList[index]).GetComponent<BJGamePlayer>().initCoins(golds);
					index++;
				}
			}
		
		
	}

	public void cleanPokers()
	{

		// Every occupied seat drops its cards; handleUpdatePlayersList calls this after each
		// refresh.
		for (int i = 0; i < seatList.Count; ++i)
		{
			GameObject seat = seatList[i] as GameObject;
			if (seat != null)
			{
				seat.GetComponent<BJGamePlayer>().cleanPokers();
			}
		}

	}

	public int getPos(string username)
	{
		// Returns -1 for a username not in the table; callers pass the result to getSeatPos as it
		// is.
		if (playerTable.Contains(username))
		{
			return ((Player)playerTable[username]).pos;
		}
		return -1;
	}

	/// <summary>
	/// 道具的动画播放和数据的加减处理 
	/// </summary>
	/// <param name="fromname">Fromname.使用的那方</param>
	/// <param name="toname">Toname.玩家的道具变化金币</param>
	/// <param name="itemIndex">Item index.道具</param>
	/// <param name="addGold">Add gold.增加的金币数量</param>
	/// <param name="addCharms">Add charms.魅力值暂时为null</param>
	public void handleItemUse(string fromname, string toname, int itemIndex, long addGold, int addCharms, long nPriceChips)
	{
		// Both usernames are looked up by seat position. Item 1 to 6 is a normal prop prefab and
		// 32 to 37 a senior one numbered from 1, so 34 loads seniorProp_3.
		int fromPos = getPos(fromname);
		int toPos = getPos(toname);
        long consume = 0;
		GameObject gameItemAnimation = null;
		Transform parent = GameObject.Find("Canvas/GamePanel").transform;
		

		if (itemIndex >= 1 && itemIndex <= 6)
		{
            gameItemAnimation = FPanelHelper.CloneObj(parent, "EmoAnimPrefab/normProp_" + itemIndex);
		}
		else if (itemIndex >= 32 && itemIndex <= 37)
		{
            gameItemAnimation = FPanelHelper.CloneObj(parent, "EmoAnimPrefab/seniorProp_" + (itemIndex - 31));
		}
		// Any other itemIndex leaves gameItemAnimation null, and this line then throws, so only
		// those two ranges are valid.
		gameItemAnimation.transform.localPosition = BJGameConfigs.getSeatPos(fromPos);

		Vector3 toPos_pos=BJGameConfigs.getSeatPos(toPos);
		
		// Senior items add a fixed offset per item to the target seat position.
		if (itemIndex >= 32 && itemIndex <= 37) {
			if (itemIndex == 32) {
				toPos_pos+=new Vector3(-52,7,0);
				
			}else if (itemIndex == 33) {
				toPos_pos+=new Vector3(-80,-24,0);
			}else if (itemIndex == 34) {
				toPos_pos+=new Vector3(-40,5,0);
			}else if (itemIndex == 35) {
				toPos_pos+=new Vector3(-91,66,0);
			}else if (itemIndex == 36) {
				toPos_pos+=new Vector3(-53,0,0);
			}else if (itemIndex == 37) {
				toPos_pos+=new Vector3(-40,5,0);
			}
			
		}            //调用动态函数，且在动态函数返回之后执行传进来的方法
        // After the one-second move, a call is queued through FrameDelayCall.Add with 10; it plays
        // the gif and destroys the object when the gif ends.
        gameItemAnimation.transform.DOLocalMove(toPos_pos,1.0f).OnComplete(()=>{
             FrameDelayCall.Add(() =>
			{
                // A Unity object that has already been destroyed compares equal to null, so a
                // removed animation is skipped.
                if (gameItemAnimation == null)
                    return;
                GifTexture texturePointer = gameItemAnimation.GetComponent<GifTexture>();
				texturePointer._playGifing = true;
				texturePointer._playEndBack = (gameObj) =>
				{
				    Destroy(gameItemAnimation);
				};
			}, 10);});
		// The sound runs on its own coroutine, timed per item by DelaySound.
		StartCoroutine (DelaySound (itemIndex));
		try{
		// Only normal items move gold here: the sender pays nPriceChips and the target shows
		// addGold. An unseated sender or target throws, and the exception is caught and logged.
		if (itemIndex >= 1 && itemIndex <= 6)
		{
            consume = nPriceChips;
            ((GameObject)seatList[fromPos]).GetComponent<BJGamePlayer>().updateGold(-consume);
            ((GameObject)seatList[fromPos]).GetComponent<BJGamePlayer>().handlePropResult(-consume);
            ((GameObject)seatList[toPos]).GetComponent<BJGamePlayer>().handlePropResult(addGold);
		}	
			
		}catch(System.Exception e) {
			Debuger.LogWarning(e.ToString());
		}
	}

	/// <summary>
	/// Delaies the sound.
    /// 声音播放的延迟
	/// </summary>
	/// <returns>The sound.</returns>
	/// <param name="index">Index.</param>
	IEnumerator DelaySound(int index)
	{
		// Each item waits its own delay and then plays a sound indexed from 0. Senior items use
		// index-32 and normal items index-1, so 35 waits 1.0 seconds and plays
		// InteractivePropsSound(3). Other indices play nothing.
		switch (index){
		case 32:
			yield return new WaitForSeconds (0.8f);
			SoundsManager.InteractivePropsSound(index-32);
			break;
		case 33:
			yield return new WaitForSeconds (0.6f);
			SoundsManager.InteractivePropsSound(index-32);
			break;
		case 34:
			yield return new WaitForSeconds (0.9f);
			SoundsManager.InteractivePropsSound(index-32);
			break;
		case 35:
			yield return new WaitForSeconds (1.0f);
			SoundsManager.InteractivePropsSound(index-32);
			break;
		case 36:
			yield return new WaitForSeconds (0.8f);
			SoundsManager.InteractivePropsSound(index-32);
			break;
		case 37:
			yield return new WaitForSeconds (0.8f);
			SoundsManager.InteractivePropsSound(index-32);
			break;
		case 1:
			yield return new WaitForSeconds (0.8f);
			SoundsManager.vipSound(index-1);
			break;
		case 2:
			yield return new WaitForSeconds (0.6f);
			SoundsManager.vipSound(index-1);
			break;
		case 3:
			yield return new WaitForSeconds (0.9f);
			SoundsManager.vipSound(index-1);
			break;
		case 4:
			yield return new WaitForSeconds (1.0f);
			SoundsManager.vipSound(index-1);
			break;
		case 5:
			yield return new WaitForSeconds (0.8f);
			SoundsManager.vipSound(index-1);
			break;
		case 6:
			yield return new WaitForSeconds (1.1f);
			SoundsManager.vipSound(index-1);
			break;
		}
	}

	/// <summary>
	/// The seat must be occupied, because an empty slot throws here.
	/// </summary>
	public void handleSomeBodyStopCard(int seatIndex, int split)
	{
        ((GameObject)seatList[seatIndex]).GetComponent<BJGamePlayer>().stopCard(split);
	}
	
	public void handleBankerCard(string bankerCardStr)
	{ Debuger.Log(bankerCardStr);
        // The queue is cleared only when no banker cards are already waiting. Only cardArr[0], the
        // banker seat, is read.
        if (!isDealBankerCard)
        dealPokerList.Clear();

        Hashtable dealInfo = MiniJSON.jsonDecode(bankerCardStr) as Hashtable;
        ArrayList cardArr = (ArrayList)dealInfo["cardArr"];
		// Nothing is played here; the cards wait in the queue until handleDealCard appends the
		// player cards and starts dealCard.
		Hashtable cardInfo = (Hashtable)cardArr[0];//接受玩家的信息
		if (cardInfo.Contains("Part1"))
		{
			ArrayList cardList = (ArrayList)cardInfo["Part1"];
			int cardType = Convert.ToInt32(cardInfo["CardType"]);
			for (int i = 0; i < cardList.Count; i++)
			{
				DealPokerInfo info = new DealPokerInfo();
				info.pos = 0;
				info.index = cardList[i].ToString();
				info.cardType = cardType;
				dealPokerList.Add(info);
			}
		}
		// This flag tells the next handleDealCard to keep these entries and start at seat 1.
		isDealBankerCard = true;
	}
	

	/// <summary>
	/// 解散房间后的awake界面卡牌的回笼
	/// </summary>
	public void flyAllPokersBack()
	{
		// One sound for all seats; each occupied seat flies its cards back with 2.
		SoundsManager.Collect_Pokers();
		for (int i = 0; i < seatList.Count; i++)
		{
			GameObject seat = seatList[i] as GameObject;
			
			if (seat != null)
			{
				seat.GetComponent<BJGamePlayer>().pokersSet.pokerFlyBack(2);
			}
			
		}
	}
	
	public BJGamePlayer getSelfGamePlayer()
	{
		// Returns the seat only for positions 1 to 5, so a local banker or an unseated user gets
		// null. The slot must be occupied or GetComponent throws.
		if (selfPlayer != null && (selfPlayer.pos < 6) && (selfPlayer.pos > 0))
		{
			return ((GameObject)seatList[selfPlayer.pos]).GetComponent<BJGamePlayer>();
		}
		return null;
	}



	private void lightCurrentPokers(int pos, int split, bool isZoom = false)
	{
		// The acting seat lights the given split hand, with or without zoom, and every other
		// occupied seat is darkened.
		for (int i = 0; i < seatList.Count; i++)
		{
			GameObject seat = seatList[i] as GameObject;
			if (seat != null)
			{
				if (i == pos)
				{
					seat.GetComponent<BJGamePlayer>().lightPoker(split, isZoom);
				}
				else
				{
					seat.GetComponent<BJGamePlayer>().darkPoker();
				}
				
			}
		}
	}

	/// <summary>
	/// The seat whose countdown is running. handleGiveCard stops it on the next turn, and
	/// cleanDataForNextRound and reset clear it.
	/// </summary>
	private GameObject beforeSeat = null;
	private void cleanSeat(Player player)
	{
		// A null player does nothing. Positions outside 0 to 5 do nothing either, and exceptions
		// are logged rather than thrown.
		if (player == null) return;
		try
		{
			// For seats 1 to 5, bet info is always cleared. The object is destroyed and the button
			// shown again only when the occupant's uid matches, so a different player who took the
			// seat stays.
			if (player.pos < 6 && player.pos > 0)
			{
			    if ((GameObject)seatList[player.pos] == null)
			    {
			        return;
			    }
			    ((GameObject)seatList[player.pos]).GetComponent<BJGamePlayer>().cleanBetInfo();//下注信息
			    
			    int uid = ((GameObject)seatList[player.pos]).GetComponent<BJGamePlayer>().player.uid;
			    if (uid == player.uid)
			    {
			        ((GameObject)seatButtonList[player.pos]).SetActive(true);
			        DestroyImmediate((GameObject)seatList[player.pos]);
			        seatList[player.pos] = null;
			    }
			    
			}
			else if (player.pos == 0)
			{
				((GameObject)seatList[player.pos]).GetComponent<BJGamePlayer>().cleanBetInfo();//下注信息
				// For seat 0, the leaving banker is destroyed and the system banker is rebuilt in
				// slot 0, and its marker shown again.
				DestroyImmediate((GameObject)seatList[player.pos]);
				seatList[player.pos] = null;
				sysBanker.SetActive(true);
				initSysPlayer(false);
			}
		}catch(Exception e) {
			Debuger.LogError("e-------"+e.ToString());
		}
	}

	private void handleInitPlayersList(string jsonStr)
	{

		Debuger.Log("handleInitPlayersList==>" + jsonStr);
		// The message is a list of player objects; each seated entry is placed without the join
		// effect.
		ArrayList containsData = MiniJSON.jsonDecode(jsonStr) as ArrayList;

		for (int i = 0; i < containsData.Count; i++)
		{
			Hashtable playerInfo = containsData[i] as Hashtable;//自动  由json 转换为hashtable

			Player somebody;

			// The local user's entry reuses HallInfo.instance.player, so the values below update
			// the hall's Player object too.
			if (UserData.username.Equals(playerInfo["username"].ToString()))
			{
				somebody = HallInfo.instance.player;
			}
			else
			{
				somebody = new Player();
			}
            somebody.golds = long.Parse(playerInfo["nCoins"].ToString());//总金额
		    // nuid is required here and must parse as an int; nickname must be a string because of
		    // the cast below.
		    somebody.uid = int.Parse((playerInfo["nuid"]).ToString());
            somebody.username = playerInfo["username"].ToString();//名字
			somebody.nickname = WWW.UnEscapeURL((string)playerInfo["nickname"]);
			somebody.pos = Convert.ToInt32(playerInfo["nPos"]);//位置
			somebody.vip = Convert.ToInt32(playerInfo["nVip"]);

			if (somebody.username.Equals(UserData.username))
			{
				selfPlayer = somebody;
			    // A Unity Object converts to false when it is null or destroyed, so the bet
			    // controller is initialised only when it exists.
			    if (BJGameBetController.intance)
			    {
			        BJGameBetController.intance.initGameData();
			    }
			}
		    playerTable.Add(somebody.username, somebody);
		    // Only positions 0 to 5 are seated; any other position stays in the table without a
		    // seat.
		    if (somebody.pos < 6 && somebody.pos >= 0)
		    {
		        playerSeat(somebody.pos, somebody,false);
		    }

			}
		// In GamblersDuel mode, every sit-down button is hidden after the table is built.
		if (DownloadGameResources.GamblersDuel)	instance.hideAllSeatObj();
		}

	private void handleUpdatePlayersList(string jsonStr)
	{
		// Each refreshed list closes the round's betting, and the bets buffered since the last
		// list become lastBetTotal. For example, a buffer of 300 becomes lastBetTotal 300 and the
		// buffer resets to 0.
		BJGameSelfManager.lastBetTotal = BJGameSelfManager.lastBetBufferTotal;
		BJGameSelfManager.lastBetBufferTotal = 0;
		ArrayList containsData = MiniJSON.jsonDecode(jsonStr) as ArrayList;
		foreach (Hashtable playerInfo in containsData)//遍历hashtable中的列表
		{
			string username = playerInfo["username"].ToString();
			// A known player only gets new gold, and a seated player's slot must be occupied for
			// the refresh. Unlike the first list, a new player here is built without reading nuid.
			if (playerTable.Contains(username))
			{
				Player somebody = (Player)playerTable[username];
				somebody.golds = long.Parse(playerInfo["nCoins"].ToString());
			    if (somebody.pos < 6 && somebody.pos >= 0)
			    {
			        ((GameObject)seatList[somebody.pos]).GetComponent<BJGamePlayer>().updateGoldShow();//通过位置，找到指定玩家，刷新金币
			    }			    
			}
			else
			{
				Player somebody = new Player();
				somebody.golds = long.Parse(playerInfo["nCoins"].ToString());
				somebody.username = playerInfo["username"].ToString();
				somebody.nickname = WWW.UnEscapeURL(playerInfo["nickname"].ToString());
				somebody.pos = Convert.ToInt32(playerInfo["nPos"]);
				somebody.vip = Convert.ToInt32(playerInfo["nVip"]);
				
				playerTable.Add(somebody.username, somebody);
			    if (somebody.pos < 6 && somebody.pos >= 0)
			    {
			        playerSeat(somebody.pos, somebody);
			    }
			}
		}

		// All seats drop their cards after the refresh.
		cleanPokers();

	}

	/// <summary>
	/// 处理某玩家断线或者离开
	/// </summary>
	/// <param name="seatIndex">座位</param>
	/// <param name="Isleave">是否离开</param>
	public void handleSomeBodyLeave(int seatIndex, bool Isleave)
	{
		// Only player seats 1 to 5 are forwarded; a banker disconnect is ignored here.
		if (seatIndex > 0 && seatIndex < 6)
		{
            
			GameObject.Find("GameSceneManager").GetComponent<BJGameSelfManager>().playerselfLeave(seatIndex, Isleave);
		}
	}
	//--------------------------------------------------------------------------------服务器返回的结果
	/// <summary>
	/// Handles the lottery award.*  处理游戏结束后的彩金派送 处理游戏结果后发送的彩金消息
	/// </summary>
	/// <param name="username">Username.玩家名字</param>
	/// <param name="golds">Golds. 流水</param>
	/// <param name="lchip">Lchip. 彩码</param>
	/// <param name="stones">Stones. 服务器返回的钻石数量</param>
	public void HandleLotteryAward(string username, string golds, string lchip, int stones,bool blink)
	{
		// The user info is reloaded first. A diamond award above 0 triggers a request and a drop
		// animation at the player's seat, and the lottery amount shows after 1.5 seconds.
		Global.reloadUserInfo();
        if (stones > 0)
			{
            BJGamePlayer.intance.DiamondDropNumUrlRequiresUrl1();
            DiamondDrop(stones, username);
			}

		StartCoroutine(DelayShowLottoChipsChange(long.Parse(golds),username));

		//如果该玩家被合投了，显示被保护提示，否则不显示
		if (blink)
		{
			// The message is shown when blink is true.
			GameIPHONEMessageShowBoard.showBoard(Localization.instance.Get("protect_chips"));
		}
	}

/// <summary>
/// === 显示彩金变化  ==
/// </summary>
/// <param name="golds">玩家的彩金</param>
	/// <param name="username">玩家的名字</param>
	IEnumerator DelayShowLottoChipsChange(long golds, string username)
	{
		// After 1.5 seconds it plays the sound, shows the change at the seat and asks BJGamePlayer
		// to refresh the lottery data.
		yield return new WaitForSeconds (1.5f);
		SoundsManager.RewardLottoySound();
		ShowLottoChipsChange (golds, username);
        BJGamePlayer.intance.RefreshLottoToUrl();
	}

	public void ShowLottoChipsChange(long golds, string username)
	{ 

		// For the local user only, a chat message made of nickname, separator, amount and "/" is
		// sent with 202. The separator is "*^*" when IsTaskSever is set, and "|" otherwise.
		if (username == HallInfo.instance.player.username)//如果是自己,矫正玩家头像的位置
		{
			string chatmsg =string.Empty;
			if(LoginSceneManager.IsTaskSever)
			{
				chatmsg = HallInfo.instance.player.nickname + "*^*" + golds + "/";
			}
			else
			{
				chatmsg = HallInfo.instance.player.nickname + "|" + golds + "/";
			}
            GameObject.Find("Socket").GetComponent<ChatDataHandler>().DiamondCard_SEND_MESSAGE(chatmsg, 202);
		}
		
		// The popup sits under Canvas at the player's seat; an unknown username gives position -1
		// from getPos.
		GameObject goldChange =Instantiate(Resources.Load("GamePrefab/BjGameChangeGoldPrefab")) as GameObject;
		goldChange.transform.parent = GameObject.Find("Canvas").transform;
		int pos = BJPlayerManager.instance.getPos(username);
		goldChange.transform.localPosition=BJGameConfigs.getSeatPos (pos);
		goldChange.transform.localScale=new Vector3(1,1,1);

		goldChange.GetComponent<BJGoldChange>().showLottoChipsChange(pos, golds);//彩金传位置，显示彩金变化的动画
	}
	/// <summary>
	/// 发送钻石的动画
	/// </summary>
	/// <param name="stones">Stones.钻石数量</param>
	/// <param name="username">Username.玩家名字</param>
	public void DiamondDrop(int stones, string username)
	{
        // The drop is placed at the player's seat and shows the diamond count as text.
        SoundsManager.PlayDiamondDropSound();
		GameObject diamondDrop = (GameObject)GameObject.Instantiate(Resources.Load("Diamond_DropPrefab"));
		diamondDrop.transform.parent = BJPlayerManager.instance.PlayerParent;
		diamondDrop.transform.localScale = Vector3.one;
		int pos = BJPlayerManager.instance.getPos(username);
		diamondDrop.transform.localPosition = BJGameConfigs.getSeatPos(pos);
		diamondDrop.GetComponent<Diamond_DropPrefab>().stoneTxt.text = Convert.ToString(stones);
	}

	/// <summary>
	/// 获取玩家的数据
	/// </summary>
	/// <returns>The player.</returns>
	/// <param name="pUsername">User name.</param>
	public Player getPlayer(string pUsername)
	{
		// The null check has to come first, because a Hashtable key lookup throws on null.
		if (pUsername == null || !playerTable.ContainsKey(pUsername))
		{
			return null;
		}

		return (Player)playerTable[pUsername];
	}

	private Player getUserName(int pos)
	{
		// Returns the first Player whose pos matches, in the Hashtable's unspecified order, or
		// null when none does.
		foreach (DictionaryEntry entry in playerTable)
		{
			Player p = (Player)entry.Value;
			if (p.pos == pos)
			{
				return p;
			}
		}
		return null;
	}

	/// <summary>
	/// 显示筹码的变化
	/// </summary>
	/// <param name="golds">玩家的筹码.</param>
	public void ShowChipsChange(long golds)
	{
		// The same amount goes to every occupied seat, and each BJGamePlayer decides what to show.
		for (int i = 0; i < seatList.Count; i++)
		{
			GameObject seat = (GameObject)seatList[i];
			if(seat!=null)
				seat.GetComponent<BJGamePlayer>().ShowSelfChipsChange(golds);
		}		
	}
	/// <summary>
	/// Adds the player gold.增加玩家的金币
	/// </summary>
	/// <param name="golds">Golds.玩家的金币</param>
	public void AddPlayerGold(long golds)
	{
		// As above, the amount goes to every occupied seat's ShowAddGolds.
		for (int i = 0; i < seatList.Count; i++)
		{
			GameObject seat = (GameObject)seatList[i];
			if(seat!=null)
				seat.GetComponent<BJGamePlayer>().ShowAddGolds(golds);
		}		
	}

	/// <summary>
	/// ===============  禁用座位  =================
	/// </summary>
	public void hideAllSeatObj()
	{
		// Index 0 is the null placeholder, so the null check skips it and seats 1 to 5 are hidden.
		for (int i = 0, seatsize = seatButtonList.Count; i < seatsize; ++i)
		{
			if ((GameObject)seatButtonList[i] != null)
				((GameObject)seatButtonList[i]).SetActive(false);                        
		}
	}
}
