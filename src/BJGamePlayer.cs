/*
 * Drives one seat at a blackjack-style table in a Unity scene. Assigning a player binds it to the
 * head widget and sets pos, and setting pos clones a card-set object at that seat. Bet amounts are
 * split greedily into chip objects, largest value in RoomData.currentChannelInfo.coinsList first.
 * Each chip joins a tracking list, and refashGold moves its value from head.playerInfo.golds into
 * head.betGold. Result handlers adjust gold, show a change popup and schedule chips to fly to the
 * banker or back to the seat through FrameDelayCall; special hand types spawn animations that call
 * back into animationDone.
 */
using UnityEngine;
using System.Collections;
using System;
using Cyrador.Game;

/// <summary>
/// Also receives HTTP results through BGIRequestResult, and only the stone-merge tag changes any
/// state.
/// </summary>
public class BJGamePlayer : MonoBehaviour,BGIRequestResult
{
    /// <summary>
    /// pos = 0 系统做庄家时，0位置的玩家就是系统庄家
    /// 其余则是每个位置的真实玩家位置
    /// </summary>
    public int seatPos = 6;
    /// <summary>
    /// Backing field for isSystemBanker; writing it directly skips the head, pos and click-listener
    /// changes the property makes.
    /// </summary>
    public bool IsSystemBanker = false;
    /// <summary>
    /// Backing field for player; writing it directly leaves head.playerInfo, pos and isSelf
    /// untouched.
    /// </summary>
    public Cyrador.Game.Player PlayerPrivate = null;
    private GameObject animationObj;
    /// <summary>
    /// Set to true only in the player setter and never reset, so a seat once bound to the local
    /// user stays marked as self.
    /// </summary>
    private bool isSelf;
    /// <summary>
    /// Total stake shown this round by betCoins and betDoubleCoins. cleanPokers resets it, and
    /// handleResult and handleBJResult add it back to gold.
    /// </summary>
    private long roundBetCoins;
    public int _stones = -1;

    public Cyrador.Game.Player player
    {
        get
        {
            return PlayerPrivate;
        }
        set
        {
            // The backing field must be assigned first, because the lines below read player.pos
            // and player.username through the getter.
            PlayerPrivate = value;
            head.playerInfo = value;
            // Going through the pos property clones a fresh card-set prefab on every player
            // assignment.
            pos = player.pos;
            if (player.username.Equals(UserData.username))
            {
                isSelf = true;
                head.turnToSelf();
            }
        }
    }

    public bool isSystemBanker
    {
        get
        {
            return IsSystemBanker;
        }
        set
        {
            IsSystemBanker = value;
            // A system banker always sits at pos 0, so assigning pos here also builds the card set
            // at the banker position; clicks on the seat are switched off.
            if (IsSystemBanker)
            {
                headObj.SetActive(false);
                pos = 0;
                gameObject.GetComponent<UUIEventListener>().enabled = false;
            }
            else
            {
                // Turning the flag off only shows the head again; pos and the click listener keep
                // the values set while it was true.
                headObj.SetActive(true);
            }
        }
    }



    int Pos = -1;
    public int pos
    {
        get
        {
            return Pos;
        }

        set
        {
            if (value == 0)
            {
                Debuger.LogWarning("I am in pos banker:" + value);
            }
            // The field, seatPos and the card set are all updated together, so seatPos always
            // mirrors the last value assigned here.
            Pos = value;
            seatPos = Pos;
            createPokerSet(Pos);
        }
    }

    /// <summary>
    /// Main-bet chips that chipsToBanker and chipsToSelf move. Chips from betChip and betDoubleChip
    /// are also added to InsuranceCoinList.
    /// </summary>
    ArrayList coinList = new ArrayList();
    /// <summary>
    /// Insurance chips, plus the chips betChip and betDoubleChip also put in coinList.
    /// InsuranceBetCoins and both insurance movers clear it.
    /// </summary>
    ArrayList InsuranceCoinList = new ArrayList();
    /// <summary>
    /// Chips the banker pays out to this seat; they are only spawned and moved and never change
    /// gold here.
    /// </summary>
    ArrayList BossToSelfCoinList = new ArrayList();

    /// <summary>
    /// Stores the split index of the last result handler call.
    /// </summary>
    public int resultSplit = -1;
    /// <summary>
    /// Chip n is delayed (10*n) % MAX_COIN frames, so with 30 the delays cycle 0, 10, 20, 0, and
    /// chips fly in at most three staggered waves.
    /// </summary>
    public static int MAX_COIN = 30;

    public BJGamePlayerHead head;

    public GameObject headObj;
    public GameObject pokersSetObj;
    public BJGamePokersSet pokersSet;
    private GameObject chipPanel;

    void createPokerSet(int pos)
    {
        // -1 is the unset value of Pos, so no card set is built before a real position arrives.
        if (pos == -1) return;
        Transform pokerRoot = BJPlayerManager.instance.pokerInfoParent;
        pokersSetObj = FPanelHelper.CloneObj(pokerRoot, "GamePrefab/BJGamePokersSetPrefab");
        pokersSetObj.transform.localPosition = BJGameConfigs.getPokerSetPos(pos);
        pokersSet = pokersSetObj.GetComponent<BJGamePokersSet>();
        // Pos has already been stored by the setter before this call, so this.pos equals the
        // parameter.
        pokersSet.pos = this.pos;
    }


    static public BJGamePlayer intance;
    void OnDestroy()
    {
        // The card set is parented under pokerInfoParent rather than under this object, so it must
        // be destroyed separately, with a half-second delay.
        Destroy(pokersSetObj, 0.5f);
    }
    // Use this for initialization
    void Start()
    {
        // Every seat overwrites this static when it starts, so it refers to whichever seat started
        // last.
        intance = this;
        SoundsManager.Player_In();
        chipPanel = BJPlayerManager.instance.chipsParent.gameObject;
        FPanelHelper.ButtEnlargeAnim(intance.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f); // 设置控件点击放大缩小效果
        // ButtEnlargeAnim adds the press-scale effect first, then the seat's click opens the user
        // info panel through OnClick.
        UUIEventListener.Get(intance.gameObject).onClick += OnClick;
    } 

    /// <summary>
    /// player bet chips
    /// </summary>
    /// <param name="seatIndex"></param>
    /// <param name="betChipIndex"></param>
    public void bet(int seatIndex, int betChipIndex)
    {
        // seatIndex is only logged; the chip is placed at this seat's own pos.
        Debuger.LogWarning(">>>>>bet:seatIndex:" + seatIndex + ",betChipIndex:" + betChipIndex);
        if(isSelf)
        {
            // The cap is checked before the chip is added, so one chip can pass it: with MaxBet
            // 1000 and betGold 900, a 500 chip leaves betGold at 1400.
            if(head.betGold < Cyrador.Game.HallInfo.instance.currentRoomInfo.MaxBet)
            {
                SoundsManager.FLY_CHIP();
                BetCloneObj(betChipIndex);
            }
        }
        else
        {
            if (head.betGold < Cyrador.Game.HallInfo.instance.currentRoomInfo.MaxBet)
            {
                SoundsManager.Player_Bet();
                BetCloneObj(betChipIndex);
            }
        }
    }

    /// <summary>
    /// betChipIndex is a coin id that getCoinColorIndex maps to a position in coinsIndexList. For
    /// example, with coinsIndexList [3,5,7], id 5 gives position 1, the chip is told value 2 and
    /// gold moves by coinsList[1].
    /// </summary>
    private void BetCloneObj(int betChipIndex)
    {
        GameObject chip = FPanelHelper.CloneObj(chipPanel.transform, "GamePrefab/BJGameChipIconPrefab");
        chip.transform.parent = chipPanel.transform;
        chip.transform.localPosition = BJGameConfigs.getSeatPos(pos);
        chip.GetComponent<BJGameChip>().bet(getCoinColorIndex(betChipIndex) + 1, pos);
        coinList.Add(chip);
        refashGold(getCoinColorIndex(betChipIndex));
    }

    /// <summary>
    /// The parameter is a position in coinsList, not a coin id. The chip's value leaves the
    /// player's gold and joins the bet total, and head.updateGold then refreshes the display.
    /// </summary>
    private void refashGold(int betChipIndex)
    {
        head.betGold += RoomData.currentChannelInfo.coinsList[betChipIndex];
        head.playerInfo.golds -= RoomData.currentChannelInfo.coinsList[betChipIndex];
        head.updateGold();
    }

    /// <summary>
    /// 本地玩家下注
    /// </summary>
    /// <param name="betChipIndex"></param>
    public void bet(int betChipIndex)
    {
        Debuger.LogWarning(">>>>>bet:betChipIndex:" + betChipIndex);
        // Same as the two-argument bet, except the cap is checked once before the self and others
        // branches, which differ only in the sound played.
        if (head.betGold < Cyrador.Game.HallInfo.instance.currentRoomInfo.MaxBet)
        {
            if (isSelf)
            {
                SoundsManager.FLY_CHIP();
                BetCloneObj(betChipIndex);
            }
            else
            {
                SoundsManager.Player_Bet();
                BetCloneObj(betChipIndex);
            }
        }
    }

    /// <summary>
    /// Unlike BetCloneObj, the index goes straight into coinsList and selects the prefab with
    /// suffix index+1. This is the chip step betCoins uses.
    /// </summary>
    public void betChip(int betChipIndex)
    {
        Debuger.Log(">>>>>betchip:" + pos + "," + betChipIndex);
        if (head.betGold < Cyrador.Game.HallInfo.instance.currentRoomInfo.MaxBet)
        {
            string prefabUrl = "GamePrefab/BJGameChipIconPrefab_" + (betChipIndex + 1);
            GameObject chip = FPanelHelper.CloneObj(chipPanel.transform, prefabUrl);
            chip.transform.localPosition = BJGameConfigs.getSeatPos(pos);
            chip.GetComponent<BJGameChip>().bet(betChipIndex + 1, pos);
            coinList.Add(chip);
            InsuranceCoinList.Add(chip);
            refashGold(betChipIndex);
        }
    }

    /// <summary>
    /// 庄家加倍玩家需要及时显示
    /// </summary>
    /// <param name="betChipIndex"></param>
    public void betDoubleChip(int betChipIndex)
    {
        Debuger.Log(">>>>>betchip:" + pos + "," + betChipIndex);
        string prefabUrl = "GamePrefab/BJGameChipIconPrefab_" + (betChipIndex + 1);
        GameObject chip = FPanelHelper.CloneObj(chipPanel.transform, prefabUrl);
        chip.transform.localPosition = BJGameConfigs.getSeatPos(pos);
        chip.GetComponent<BJGameChip>().bet(betChipIndex + 1, pos);
        coinList.Add(chip);
        InsuranceCoinList.Add(chip);
        refashGold(betChipIndex);
    }

    /// <summary>
    /// 再次下注保险
    /// </summary>
    public void AddInsuranceBetChip(int betChipIndex)
    {
        Debuger.LogWarning(">>>>>AddInsuranceBetChip:" + pos + "," + betChipIndex);
        // Both branches do the same work. The chip goes only into InsuranceCoinList, so
        // chipsToBanker and chipsToSelf never move it.
        if (isSelf)
        {
            string prefabUrl = "GamePrefab/BJGameChipIconPrefab_" + (betChipIndex + 1);
            GameObject chip = FPanelHelper.CloneObj(chipPanel.transform, prefabUrl);
            chip.transform.localPosition = BJGameConfigs.getSeatPos(pos);
            chip.GetComponent<BJGameChip>().bet(betChipIndex + 1, pos);
            InsuranceCoinList.Add(chip);
            refashGold(betChipIndex);
        }
        else
        {
            string prefabUrl = "GamePrefab/BJGameChipIconPrefab_" + (betChipIndex + 1);
            GameObject chip = FPanelHelper.CloneObj(chipPanel.transform, prefabUrl);
            chip.transform.localPosition = BJGameConfigs.getSeatPos(pos);
            chip.GetComponent<BJGameChip>().bet(betChipIndex + 1, pos);
            InsuranceCoinList.Add(chip);
            refashGold(betChipIndex);
        }
    }

    /// <summary>
    /// boss押注，这里的pos一定为0，之前做了限制
    /// </summary>
    /// <param name="winChipIndex"></param>
    public void AddBossToselfWinChips(int winChipIndex)
    {
        string prefabUrl = "GamePrefab/BJGameChipIconPrefab_" + (winChipIndex + 1);
        GameObject chip = FPanelHelper.CloneObj(chipPanel.transform, prefabUrl);
        // The chip starts at the banker seat; pos is passed so it can fly toward this seat, and
        // gold is not changed.
        chip.transform.localPosition = BJGameConfigs.getSeatPos(0);
        chip.GetComponent<BJGameChip>().Bossbet(winChipIndex + 1, pos);
        BossToSelfCoinList.Add(chip);
    }

    /// <summary>
    /// player add golds,cannot be used to calculate
    /// </summary>
    /// <param name="add"></param>
    public void updateGold(long add)
    {
        head.playerInfo.golds += add;
        head.updateGold();
    }

    /// <summary>
    /// 清空当前下注信息
    /// </summary>
    public void cleanBetInfo()
    {
        // Chips placed by betChip sit in both lists. After DestroyImmediate here, Unity's
        // overloaded null check treats them as null in the second loop, so they are not destroyed
        // twice.
        for (int i = 0; i < coinList.Count; i++)
        {
            GameObject go = coinList[i] as GameObject;
            if (go != null)
            {
                DestroyImmediate(go);
                go = null;
            }
        }

        for (int i = 0; i < InsuranceCoinList.Count; i++)
        {
            GameObject go = InsuranceCoinList[i] as GameObject;
            if (go != null)
            {
                DestroyImmediate(go);
                go = null;
            }
        }

        // BossToSelfCoinList is left as is here; BossToPlayerWinCoins clears it before refilling.
        InsuranceCoinList.Clear();
        coinList.Clear();
        head.betGold = 0;
        resulGoldChange = 0;
        if (animationObj != null)
        {
            Destroy(animationObj, 0.5f);
            animationObj = null;
        }
        Resources.UnloadUnusedAssets();
        // Only the banker seat uses isGetFirstCard, so it is re-armed for the next reconnect deal.
        if (pos == 0)
            isGetFirstCard = false;
        // cleanPokers also resets roundBetCoins and destroys any animation still held.
        cleanPokers();
    }

    /// <summary>
    /// 分牌
    /// </summary>
    public void handleSplitCard(string cardIndex1, string cardIndex2)
    {
        // The second hand's stake equals the round stake so far, and betDoubleCoins adds it again:
        // 200 becomes 400 after a split.
        betDoubleCoins(roundBetCoins);
        pokersSet.splitPokers(cardIndex1, cardIndex2);
    }

    ArrayList selfBetCoinsList = new ArrayList();
    /// <summary>
    /// 正式下注时调用
    /// 显示已经下好的注
    /// </summary>
    /// <param name="coinsList"></param>
    public void initCoins(ArrayList coinsList)
    {
        // Entry i holds the count of chips for coin id i. Each chip is placed with stayAt, without
        // a flight, and its value still moves from gold into betGold.
        for (int i = 0; i < coinsList.Count; i++)
        {
            for (int count = int.Parse(coinsList[i].ToString()),j = 0; j < count; j++)
            {
                string prefabUrl = "GamePrefab/BJGameChipIconPrefab_" + (getCoinColorIndex(i) + 1);
                GameObject chip = FPanelHelper.CloneObj(chipPanel.transform, prefabUrl);
                chip.transform.localPosition = BJGameConfigs.getSeatPos(pos);
                chip.GetComponent<BJGameChip>().stayAt(getCoinColorIndex(i)+1, pos);
                coinList.Add(chip);
                refashGold(getCoinColorIndex(i));
            }
        }
    }

    int selfBetCoinListIndex = 0;
    public void initCoins(string coins)
    {
        // Restores a bet total as chips, largest value first. With coinsList [10,50,100], "260"
        // gives 2×100, 1×50 and 1×10. A remainder below the smallest value gets no chip, and
        // roundBetCoins is not changed.
        long totalChips = long.Parse(coins);
        for (int i = RoomData.currentChannelInfo.coinsList.Count - 1; i >= 0; i--)
        {
            long count = 0;
            count = totalChips / RoomData.currentChannelInfo.coinsList[i];
            totalChips = totalChips % RoomData.currentChannelInfo.coinsList[i];
            for (int j = 0; j < count; j++)
            {
                string prefabUrl = "GamePrefab/BJGameChipIconPrefab_" + (i + 1);
                GameObject chip = FPanelHelper.CloneObj(chipPanel.transform, prefabUrl);
                if (chip == null) continue;
                chip.transform.localPosition = BJGameConfigs.getSeatPos(pos);
                chip.GetComponent<BJGameChip>().stayAt((i + 1), pos);
                coinList.Add(chip);
                refashGold(i);
            }
        }
    }

    /// <summary>
    /// Lets getNewCard skip the first card it receives for the local player at pos 0 during a
    /// reconnect; cleanBetInfo resets it.
    /// </summary>
    bool isGetFirstCard = false;
    /// <summary>
    /// 正式下注时调用
    /// </summary>
    /// <param name="cardIndex"></param>
    public void dealCard(string cardIndex,int line,int cardType)
    {
        if (pokersSet == null) return;
        pokersSet.addPoker(cardIndex,line);
        // A cardType of 0 keeps the type already stored on the card set.
        if(cardType!=0)
            pokersSet.currentPokerTypeIndex = cardType;
    }
    /// <summary>
    /// 游戏进行中有玩家退出后重连时调用
    /// </summary>
    /// <param name="cardIndex"></param>
    public void getNewCard(string cardIndex, int line,int cardType = 0)
    {

        // For the local player at pos 0, the first card only sets isGetFirstCard and is not
        // buffered; later cards are buffered. Every other seat buffers each card.
        if (pos == 0 && isGetFirstCard && isSelf)
        {//游戏重连的时候，先发完庄家的牌，再发自己的牌时，从缓存拿回自己已经有的牌，进行重新下牌
            pokersSet.bufferPokers(cardIndex, line, cardType);
            pokersSet.currentPokerTypeIndex = cardType;
        }
        else if (pos == 0 && !isGetFirstCard && isSelf)
        {
            isGetFirstCard = true;
        }

        else
        {
            pokersSet.bufferPokers(cardIndex, line, cardType);
            pokersSet.currentPokerTypeIndex = cardType;
        }
       
        if (pos == 0)
        {
            // A system banker with type 1 or 3 gets its animation 2.5 seconds later via Invoke by
            // name. Any other case calls createAnimation now, which spawns nothing unless the type
            // is 1, 3 or 4.
            if (isSystemBanker && pokersSet.currentPokerTypeIndex == 1)
            {
                Invoke("DelayCreateAnimation", 2.5f);
            }
            else if (isSystemBanker && pokersSet.currentPokerTypeIndex == 3)
            {
                Invoke("DelayCreateAnimation", 2.5f);
            }
            else
            {
                createAnimation(pokersSet.currentPokerTypeIndex);
            }
        }
        
    }


    /// <summary>
    /// Target of the Invoke in getNewCard. It reads the card type when it fires, not the type
    /// stored when it was scheduled.
    /// </summary>
    public void DelayCreateAnimation()
    {
        createAnimation(pokersSet.currentPokerTypeIndex);
    }



    public void updateGoldShow()
    {
        head.updateGold();
    }

    public void startCount(int inMaxTime, int inCurrentTime, int split)
    {
        head.startCount(inMaxTime, inCurrentTime);
        if (!isSelf)
        {
            // When another seat's turn starts and that seat is the banker or comes after the local
            // player's seat, the local player's buttons are hidden, unless the local player is at
            // pos 0.
            if (isSystemBanker || BJPlayerManager.selfPlayer.pos < player.pos)
            {
                if(BJPlayerManager.selfPlayer.pos != 0)
                    BJGameSelfManager.instance.switchButtonsShow(BJGameSelfManager.ButtonShow.BS_NONE);
            }
        }
    }

    public void RefreshLottoToUrl()
    {
        // Random.Range with int bounds excludes the maximum, so 100 to 9998 is appended and each
        // request URL differs.
        int randomNum = UnityEngine.Random.Range(100, 9999);
        string url = Configs.HttpServerUrl + @"/main/caijing.php?cmd=today&refresh=true&" + randomNum;
        // Sent with FPCardREQTag, which the requestSuccessed handler does not act on.
        BGHttpRequest.newRequest(this, BGHttpRequest.RequestType.TEXT, url, FPCardREQTag, 20, false,false);
        Debuger.Log("RefreshLottoToUrl=" + url);
    }

    public void stopCount()
    {
        head.stopCount();
    }

    public void chipsToBanker()
    {
        int co = 0;
        // co counts null entries too, so a chip's delay depends on its place in the list. The list
        // is not cleared; cleanBetInfo destroys the chips later.
        foreach (GameObject chip in coinList)
        {
            if (chip != null)
            {
                FrameDelayCall.Add(chip.GetComponent<BJGameChip>().toBanker, (10 * co) % MAX_COIN, chip.GetComponent<BJGameChip>());
            }
            co++;
        }
    }


    /// <summary>
    /// 保险下注飞给庄
    /// </summary>
    public void InsuranceChipsToBanker()
    {
        int co = 0;
        foreach (GameObject chip in InsuranceCoinList)
        {
            if (chip != null)
            {
                FrameDelayCall.Add(chip.GetComponent<BJGameChip>().toBanker, (10 * co) % MAX_COIN, chip.GetComponent<BJGameChip>());
            }
            co++;
        }
        // Clearing after scheduling keeps the same chips from being sent twice; the scheduled
        // calls still hold their own chip references.
        InsuranceCoinList.Clear();
    }


    public void InsuranceChipsToSelf()
    {
        int co = 0;
        foreach (GameObject chip in InsuranceCoinList)
        {
            if (chip != null)
            {
                FrameDelayCall.Add(chip.GetComponent<BJGameChip>().back, (10 * co) % MAX_COIN, chip.GetComponent<BJGameChip>());
            }
            co++;
        }
        InsuranceCoinList.Clear();
    }


    public void chipsToSelf()
    {
        // The displayed bet drops to 0 at once, while the chips fly back with delays from their
        // list index.
        head.betGold = 0;
        for (int i = 0; i < coinList.Count; i++)
        {
            GameObject go = coinList[i] as GameObject;
            if (go != null)
            {
                FrameDelayCall.Add(go.GetComponent<BJGameChip>().back, (10 * i) % MAX_COIN, go.GetComponent<BJGameChip>());
            }
        }
    }


    //boss翻开牌玩家下注的筹码飞给自己
    public void BossChipsToSelf()
    {
        int co = 0;
        foreach (GameObject chip in BossToSelfCoinList)
        {
            if (chip != null)
            {
                FrameDelayCall.Add(chip.GetComponent<BJGameChip>().bossBackSelf, (10 * co) % MAX_COIN, chip.GetComponent<BJGameChip>());
            }
            co++;
        }
    }

    public void darkPoker()
    {
        pokersSet.darkAll();
    }

    public void lightPoker(int split, bool isZoom = false)
    {
        pokersSet.lightPoker(split);
        // The scale change runs 0.2 seconds after lighting the card.
        FrameDelayCall.AddTime(() =>{
            pokersSet.controlCardScale(split, isZoom);
        },0.2f);
    }

    public void initCards(Hashtable htable)
    {
        pokersSet.createPokers(htable);
    }
    public void cleanPokers()
    {
        // roundBetCoins is zeroed here, so after cleanPokers no later result handler returns an
        // old stake.
        roundBetCoins = 0;
        pokersSet.cleanPokers();
        if (animationObj != null)
        {
            Destroy(animationObj, 0.5f);
            animationObj = null;
            Resources.UnloadUnusedAssets();
        }
    }

   
    //玩家筹码飞向庄家
    public void betCoins(long coins)
    {
        long leftoverChips = coins;
        // roundBetCoins gets the full amount even when the chips can't show it exactly. With
        // coinsList [100,500,1000], 1700 gives 1×1000, 1×500 and 2×100.
        roundBetCoins += coins;
        for (int i = RoomData.currentChannelInfo.coinsList.Count - 1; i >= 0; i--)
        {
            // The denomination equal to 5000000 is never used to break down the bet, so its amount
            // goes into smaller chips.
            if (RoomData.currentChannelInfo.coinsList[i] == 5000000) continue;
            long count = 0;
            count = leftoverChips / RoomData.currentChannelInfo.coinsList[i];
            leftoverChips = leftoverChips % RoomData.currentChannelInfo.coinsList[i];
            for (int j = 0; j < count; j++)
            {
                betChip(i);
            }
        }
    }

    // 玩家双倍下注筹码飞向庄家
    public void betDoubleCoins(long coins)
    {
        long leftoverChips = coins;
        roundBetCoins += coins;
        for (int i = RoomData.currentChannelInfo.coinsList.Count - 1; i >= 0; i--)
        {
            // Same breakdown as betCoins, but betDoubleChip skips the MaxBet check and still adds
            // to both lists.
            if (RoomData.currentChannelInfo.coinsList[i] == 5000000) continue;
            long count = 0;
            count = leftoverChips / RoomData.currentChannelInfo.coinsList[i];
            leftoverChips = leftoverChips % RoomData.currentChannelInfo.coinsList[i];
            for (int j = 0; j < count; j++)
            {
                betDoubleChip(i);
            }
        }
    }

    //玩家下注保险
    public void InsuranceBetCoins(long coins)
    {
        long leftoverChips = coins;
        // The list is emptied before the new insurance chips are added, so the insurance movers
        // handle only this bet. This pass does not skip the 5000000 value.
        InsuranceCoinList.Clear();
        for (int i = RoomData.currentChannelInfo.coinsList.Count - 1; i >= 0; i--)
        {
            long count = 0;
            count = leftoverChips / RoomData.currentChannelInfo.coinsList[i];
            leftoverChips = leftoverChips % RoomData.currentChannelInfo.coinsList[i];
            for (int j = 0; j < count; j++)
            {
                AddInsuranceBetChip(i);
            }
        }
        // The remainder is always smaller than the smallest chip value. A remainder of 100 or more
        // is not added to betGold.
        if (leftoverChips < 100)   //里面有数据的存在,UI显示上差0.0001
        {
            head.betGold += leftoverChips;
        }
    }

    //boss翻开牌玩家下注筹码飞向自己
    public void BossToPlayerWinCoins(long coins)
    {
        long leftoverChips = coins;
        // Each banker payout starts a fresh list, so BossChipsToSelf moves only the latest payout.
        BossToSelfCoinList.Clear();
        for (int i = RoomData.currentChannelInfo.coinsList.Count - 1; i >= 0; i--)
        {
            if (RoomData.currentChannelInfo.coinsList[i] == 5000000) continue;
            long count = 0;
            count = leftoverChips / RoomData.currentChannelInfo.coinsList[i];
            leftoverChips = leftoverChips % RoomData.currentChannelInfo.coinsList[i];
            for (int j = 0; j < count; j++)
            {
                AddBossToselfWinChips(i);
            }
        }
    }

    /// <summary>
    /// 显示筹码改变
    /// </summary>
    /// <param name="golds"></param>
    public void ShowChipsChange(long golds)
    {
        // The popup is parented to the seat at local origin and scale 1, so it appears on the
        // player's head whatever the prefab's saved transform.
        GameObject goldChange = Instantiate(Resources.Load("GamePrefab/BjGameChangeGoldPrefab")) as GameObject;
        goldChange.transform.SetParent(gameObject.transform);
        goldChange.transform.localPosition = new Vector3(0, 0, 0);
        goldChange.transform.localScale = new Vector3(1, 1, 1);
        goldChange.GetComponent<BJGoldChange>().showChange(golds);
    }

    public void ShowSelfChipsChange(long golds)
    {
        // Other seats' calls are ignored, so only the local player's gold changes through this
        // path.
        if (isSelf)
        {
            ShowChipsChange(golds);
            head.playerInfo.golds += golds;
            head.updateGold();
        }
    }

    public void ShowAddGolds(long golds)
    {
        if (isSelf)
        {
            head.playerInfo.golds += golds;
            head.updateGold();
        }
    }
    public long resulGoldChange = 0;
    public void handleResult(long golds, int split)
    {
        resultSplit = split;
        resulGoldChange = golds;
        head.betGold = 0;

        // A tie (golds 0) shows no popup but still returns the stake. For example, with a 200
        // stake, a win of 200 raises gold by 400, a tie by 200, and a loss of 200 leaves gold
        // unchanged.
        if (golds != 0)
        {
            ShowChipsChange(golds);
        }
        if (golds >= 0)
        {//该玩家赢钱  加上赢得的金币，以及自己的下注金币
            head.playerInfo.golds += golds;
            // On a win or a tie the stake is returned too: the gold gains the net win plus
            // roundBetCoins, because the stake was taken off the gold when the chips were placed.
            head.playerInfo.golds += roundBetCoins;
            head.updateGold();
        }
        // Only a negative result sends chips to the banker, after 60 frames. Zero and positive
        // results send them back to the seat.
        if (resulGoldChange < 0)
        {//庄赢
            FrameDelayCall.Add(chipsToBanker, 60,this);
        }
        else
        {//庄输
            FrameDelayCall.Add(chipsToSelf, 60,this);
        }
    }

    public void playerLeave(bool Isleave)
    {
    }
    /// <summary>
    /// 底牌道具
    /// </summary>
    /// <param name="golds"></param>
    public void handlePropResult(long golds)
    {
        // A negative amount is shown only in the popup; gold changes only when golds is above 0.
        if (golds != 0)
        {
            ShowChipsChange(golds);
        }
        if (golds > 0)
        {//该玩家根据道具赢钱  加上赢得的金币
            head.playerInfo.golds += golds;
            head.updateGold();
            FrameDelayCall.AddTime(() =>
            {
                // The chip-add effect runs, one second later, only when this seat's uid matches
                // the hall's player.
                if (player.uid == HallInfo.instance.player.uid)
                {
                    head.Addchip();
                }

            }, 1f);
        }
    }

    public void handleBJResult(long golds, int split)
    {
        resultSplit = split;
        resulGoldChange = golds;
        head.betGold = 0;
        // Unlike handleResult, the popup, the stake return and the chip flight back to the seat
        // always happen, whatever the sign of golds.
        ShowChipsChange(golds);
        head.playerInfo.golds += golds;
        head.playerInfo.golds += roundBetCoins;
        head.updateGold();
        //庄输黑杰克	
        FrameDelayCall.Add(chipsToSelf, 60, this);
    }

    public void handleBossResult(long golds)
    {
        if (golds != 0)
        {
            ShowChipsChange(golds);
        }
        // In that room the change is added to BJGameSceneManager.sysGolds instead of the head's
        // gold, so the display stays unchanged here.
        if (BJGameSceneManager.intance.is_EnterBastRoom)
        {//如果是最好的房间，结果值变化先保存，等动作完成后进行赋值
            BJGameSceneManager.intance.sysGolds += golds;
        }
        else
        {
            head.playerInfo.golds += golds;
            head.updateGold();
        }
    }

    //给自己加筹码动画
    public void handleAddSelfChipAnim(long golds)
    {
        // A positive amount or a pending level-up plays the chip-add effect 120 frames later; the
        // level-up flag is cleared only when that effect runs.
        if (golds > 0)
        {
            FrameDelayCall.Add(() => { head.Addchip(); }, 120);
        }
        else if (BJPlayerManager.islevelUp)
        {
            FrameDelayCall.Add(() => { head.Addchip(); BJPlayerManager.islevelUp = false; }, 120);
        }
    }

    public void handleBossToPlayerChipsResult(long golds)
    {
        //玩家筹码飞向自己
        FrameDelayCall.Add(BossChipsToSelf, 4, this);
    }

    public void handleInsuranceResult(long golds)
    {
        // A positive result lowers betGold and shows the amount as a loss, and the insurance chips
        // go to the banker. Zero or a negative result adds its absolute value to gold: -100 adds
        // 100. The chips then fly back to the seat.
        if (golds > 0)
        {//该玩家保险赢钱  加上赢得的金币，以及自己的下注金币
            //本来下注减去了下注的金额
            head.betGold -= golds;
            ShowChipsChange(-golds);
            FrameDelayCall.Add(InsuranceChipsToBanker, 40,this);
        }

        else
        {
            //把他下注部分投回自己的金额加回去
            head.playerInfo.golds -= golds;
            FrameDelayCall.Add(InsuranceChipsToSelf, 40,this);
        }
        head.updateGold();
    }


    /// <summary>
    /// 玩家下注保险，玩家赢了保险，筹码飞回去问题，调用settle同步更新，但是那个时候值又变化了
    /// </summary>
    /// <param name="golds"></param>
    /// <param name="split"></param>
    public void handleWinInsuranceResult(long golds, int split)
    {
        // The insurance win goes straight to gold, while the main-bet chips in coinList are sent
        // to the banker after 60 frames.
        head.betGold = 0;
        resultSplit = split;
        head.playerInfo.golds += golds;
        ShowChipsChange(golds);
        head.updateGold();
        FrameDelayCall.Add(chipsToBanker, 60,this);
    }

    public void doubleCard(int splitIndex)
    {
        pokersSet.bufferPokers("b", splitIndex);//b是牌背
    }

    private void OnClick(GameObject obj)
    {
        // Opens the info panel for this seat's player. In game, the 3D animation parent is hidden,
        // and with it any running hand animation.
        BJGameUserInfoPanel.newUserInfo(player,false);
        if (Global.isInGame())
        {
            BJPlayerManager.instance.anim_3dParent.gameObject.SetActive(false);
        }
    }

    public void createAnimation(int type,int split = 0)
    {
        // The previous animation object is dropped here without being destroyed; cleanBetInfo and
        // cleanPokers destroy only the one currently held.
        animationObj = null;
        pokersSet.currentPokerTypeIndex = type;
        //1爆炸 2炸弹 3五龙 4黑杰克
        switch (type)
        {
            // Types 1, 3 and 4 spawn a prefab under anim_3dParent. Type 2 and any other value fall
            // to default and spawn nothing.
            case 1://爆炸
                SoundsManager.Burst_();
               
                animationObj = (GameObject)Instantiate(Resources.Load("Explosion"));
                animationObj.transform.parent = BJPlayerManager.instance.anim_3dParent;
                Debuger.Log("animation:" + animationObj.name + "/isSystemBanker:" + isSystemBanker);
                Vector3 animTargetPos;
                if (isSystemBanker)
                {
                    animTargetPos = BJGameConfigs.getPokerSetPos(0);
                    animationObj.transform.localPosition = BJGameConfigs.getExplosionkPos(0);
                    // The listener gets seat 0 for a system banker and the player's pos otherwise,
                    // plus the type and split, so animationDone can later show the right flag.
                    animationObj.GetComponent<BJParticleSystemCallBack>().initListener(this, 0, pokersSet.currentPokerTypeIndex,split);
                }
                else
                {
                    animTargetPos = BJGameConfigs.getPokerSetPos(player.pos);
                    animationObj.transform.localPosition = BJGameConfigs.getExplosionkPos(player.pos);
                    animationObj.GetComponent<BJParticleSystemCallBack>().initListener(this, player.pos, pokersSet.currentPokerTypeIndex, split);
                }
                animationObj.transform.localScale = new Vector3(1, 1, 1);
                break;
            case 3://五小龙
            {
                SoundsManager.Five_Dragon();
                animationObj = (GameObject)Instantiate(Resources.Load("FiveDragon"));
                animationObj.transform.parent = BJPlayerManager.instance.anim_3dParent;
                Vector3 animPos;
                if (isSystemBanker)
                {
                    animPos = BJGameConfigs.getPokerSetPos(0);
                    animationObj.transform.localPosition = BJGameConfigs.getFiveDragonPos(0);
                    animationObj.GetComponent<FlyInFive>().initListener(this, 0, pokersSet.currentPokerTypeIndex,split);
                }
                else
                {
                    animPos = BJGameConfigs.getPokerSetPos(player.pos);
                    animationObj.transform.localPosition = BJGameConfigs.getFiveDragonPos(player.pos);
                    animationObj.GetComponent<FlyInFive>().initListener(this, player.pos, pokersSet.currentPokerTypeIndex,split);
                }
                animationObj.transform.localScale = Vector3.one;
                break;
            }
            case 4://黑杰克
            {
                SoundsManager.Black_Jack();
                animationObj = (GameObject)Instantiate(Resources.Load("BlackKnight"));
                animationObj.transform.parent = BJPlayerManager.instance.anim_3dParent;
                Vector3 animPos;
                if (isSystemBanker)
                {
                    animPos = BJGameConfigs.getPokerSetPos(0);
                    animationObj.transform.localPosition = BJGameConfigs.getBlackjackPos(0);
                    animationObj.transform.localRotation = Quaternion.Euler(BJGameConfigs.getBlackjackRot(0));
                    BGTools.FindChild(animationObj,"blackKnight_prefab").GetComponent<BlackKnight>().initListener(this, 0, pokersSet.currentPokerTypeIndex,split);
                }
                else
                {
                    animPos = BJGameConfigs.getPokerSetPos(player.pos);
                    animationObj.transform.localPosition = BJGameConfigs.getBlackjackPos(player.pos);
                    animationObj.transform.localRotation = Quaternion.Euler(BJGameConfigs.getBlackjackRot(player.pos));
                    BGTools.FindChild(animationObj,"blackKnight_prefab").GetComponent<BlackKnight>().initListener(this, player.pos,pokersSet.currentPokerTypeIndex,split);
                }
                animationObj.transform.localScale = Vector3.one;
                // A blackjack on the second split hand is shifted down 1.2 units so it does not
                // overlap the first hand's animation.
                if (split == 1)
                    animationObj.transform.localPosition += new Vector3(0, -1.2f, 0);
                break;
            }
            default:
                break;
        }
        // Resetting the type to 0 means a later createAnimation call for this seat spawns nothing
        // until a new type is set.
        pokersSet.currentPokerTypeIndex = 0;
    }

    private IEnumerator DelayCreateAnimation1(int type)
    {
        yield return new WaitForSeconds(1);
    
        createAnimation(pokersSet.currentPokerTypeIndex);
    }

    //动画结束
    public void animationDone(int pos, int _typeId = 0, int split = 0)
    {

        //显示牌型
        pokersSet.showFlag(_typeId, split);
        //筹码飞回
        if (resulGoldChange < 0)
        {//庄赢
            FrameDelayCall.Add(chipsToBanker, 40,this);
        }
        else
        {//庄输
            FrameDelayCall.Add(chipsToSelf, 40,this);
        }
    }

    public void showDouble(string pokerIndex, long coins)
    {
        // The new card is added first, then the doubled stake's chips, then the doubled marker.
        getNewCard(pokerIndex, 0);
        betDoubleCoins(coins);
        pokersSet.showDouble();
        SoundsManager.SMALL_NOTICE();
    }

    private int getCoinColorIndex(int coinIndex)
    {
        // Linear search over coinsIndexList; it returns the position of coinIndex, or -1 when the
        // id is absent.
        for (int i = 0; i < RoomData.currentChannelInfo.coinsIndexList.Count; i++)
        {
            if (RoomData.currentChannelInfo.coinsIndexList[i] == coinIndex)
            {
                return i;
            }
        }
        return -1;
    }

    private const int FPCardREQTag = 1;

    public void stopCard(int split)
    {
        // A system banker's count is left running here.
        if (!isSystemBanker)
        {
            head.stopCount();
        }
        // The banker seat is skipped here, because its animation is started from getNewCard.
        if (pos != 0)
        {
            createAnimation(pokersSet.currentPokerTypeIndex, split);
        }
    }

    //############################钻石掉落###################################
    private const int FPDiamondDropREQTag = 2;
    private const int FPShieldREQTag = 2;

    public void RequiresUrl()
    {
        string url = Configs.HttpServerUrl + @"/main/purpose.php?ac=senCaiCard&sk=" + UserData.sessionKey;
        Debuger.Log("RewardDiamond_cardUrl=" + Configs.HttpServerUrl + @"/main/purpose.php?ac=senCaiCard");
    }

    public void DiamondDropNumUrlRequiresUrl1()
    {
        //### 合成钻石
        string url = Configs.HttpServerUrl + @"/main/purpose.php?ac=compoundStone&sk=" + UserData.sessionKey;
        // The logged address leaves out the session key.
        Debuger.Log("  DiamondDropNumUrl=" + Configs.HttpServerUrl + @"/main/purpose.php?ac=compoundStone");
        BGHttpRequest.newRequest(this, BGHttpRequest.RequestType.TEXT, url, FPDiamondDropREQTag, 20, false, false);
    }
    /// <summary>
    /// 掉钻石解析
    /// </summary>
    /// <param name="responeStr"></param>
    public void analyzeDiamondDropList(string responeStr)
    {
        Hashtable ht = MiniJSON.jsonDecode(responeStr) as Hashtable;
        if (ht == null)
            return;
        int state = Convert.ToInt32(ht["state"]);
        if (state == 1)
        {
            // A state of 1 spends 12 jjtimes for one stone: 30 jjtimes become 18. Any other state,
            // or a response that is not a JSON object, changes nothing.
            HallInfo.instance.player.jjtimes -= 12;
            HallInfo.instance.player.stones++;
        }
    }

    void BGIRequestResult.requestSuccessed(string responeStr, int requestTag)
    {
        // Only responses with the stone-merge tag are parsed; responses with other tags are
        // ignored.
        if (requestTag == FPDiamondDropREQTag)
        {
            //### 解析合成钻石
            analyzeDiamondDropList(responeStr);
        }
    }

    void BGIRequestResult.requestFail(int requestTag)
    {

    }

    #region 实现BGIRequestResult接口缓存贴图接口
    void BGIRequestResult.requestSuccessedTexture(Texture texure, int requestTag)
    {
    }
    #endregion
}
