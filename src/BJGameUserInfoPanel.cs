/*
 * Shows another player's profile card, with gift, friend, chat and kick actions. newUserInfo
 * clones the panel prefab, and assigning player refreshes the buttons, requests the profile over
 * HTTP and starts the avatar download. The reply fills the name, level, signature, gold and VIP
 * badges, and stores per-game stats that the three tab buttons switch between. Actions send socket
 * messages and then close the card through disappear, which also cancels a pending profile
 * request. The static Instance marks the card on screen, and replies for any other card are
 * ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Cyrador.Game;
using UnityEngine.UI;

public class BJGameUserInfoPanel : MonoBehaviour
{
    public Text MaxChipsValue;
    public Text MaxlottoValue;
    public Text winRoundsValue;
    public Text playRoundsValue;
    public Text winRatioValue;
    public Text levelvalue;
    public Text signMsg;
    public Text golds;
    
    public RuntimeImage headImage;
    public Text nameLabel;
    
    public UUIEventListener boxImageButt;
    public UUIEventListener addFriendButt;
    public GameObject openGiftButt;
    public UUIEventListener ChatSendButt;
    public UUIEventListener dismissButt;
    public Image vipSprite;
    public Image SeniorVIPSprite;

    public GameObject normGiftParent;
    public GameObject SeniorGiftParent;

    public GameObject panel;
    public int TuserNum { get; set; }

    /// <summary>
    /// createPanel sets this before player, so updateShow (run by the player setter) already knows
    /// the card came from chat.
    /// </summary>
    public bool isChat;

    /// <summary>
    /// Holds -1 when no gift item is chosen. itemButtonClick sets it and sendButtonClick reads it.
    /// </summary>
    public int currentItemIndex = -1;

    /// <summary>
    /// Set by Awake and again by createPanel, so it always points at the newest card.
    /// </summary>
    public static BJGameUserInfoPanel Instance = null;

    /// <summary>
    /// These three tables hold the stats from the profile reply (achieve_10, achieve_9,
    /// achieve_21). They stay null until the reply arrives, and SetCurrGameInfo then shows nothing.
    /// </summary>
    private System.Collections.Hashtable bjhash;
    private System.Collections.Hashtable bacchash;
    private System.Collections.Hashtable rouhash;

    public GameObject bjbutt;
    public GameObject baccbutt;
    public GameObject roubutt;
    public GameObject selectButt;

    public UUIEventListener normalVipbutt;
    public UUIEventListener seniorVipbutt;

    private System.Collections.Hashtable info;
    private static Dictionary<string, int> wb;

    /// <summary>
    /// All three game tabs share changeInfoClick, which tells them apart by GameObject name.
    /// </summary>
    void Awake()
    {
        Instance = this;
        boxImageButt.onClick += disappear;
        addFriendButt.onClick += OnBeFriendButtonClick;
        ChatSendButt.onClick += ChatToClick;
        dismissButt.onClick += SendDismissInfo;

        seniorVipbutt.onClick += showSeniorVipUI;
        normalVipbutt.onClick += showNormalVipUI;

        UUIEventListener.Get(bjbutt).onClick += changeInfoClick;
        UUIEventListener.Get(baccbutt).onClick += changeInfoClick;
        UUIEventListener.Get(roubutt).onClick += changeInfoClick;
    }

    void Start()
    {
        TuserNum = HallInfo.instance.player.viptusers;

        // Opens on the normal gift page. The normal tab is drawn at full opacity with its listener
        // disabled.
        showNormalVipUI(null);

        // Pairs each child button with the item at the same index, so the item list must hold at
        // least as many entries as there are buttons. Price shown is the room multiplier times the
        // chip price, for example 3 × 500 = 1500; in the hall before any room, the chip price.
        for (int i = 0; i < normGiftParent.transform.childCount; i++)
        {
            var btn = normGiftParent.transform.GetChild(i);
            var itemInfo = (GameItemInfo)UserData.itemsArrayList[i];

            var propTimes = HallInfo.instance.currentRoomInfo == null ? 1 : HallInfo.instance.currentRoomInfo.prop_times;
            btn.GetComponent<BJGameItemButton>().setInfo((propTimes * itemInfo.chipPrice).ToString());
        }
    }


    void changeInfoClick(GameObject obj)
    {
        // Only these exact names change the stats. Any other name still moves the selection
        // marker.
        switch (obj.name)
        {
            case "bjTextbutt":
                SetCurrGameInfo(bjhash,"bj");
                break;
            case "baccTextbutt":
                SetCurrGameInfo(bacchash,"bacc");
                break;
            case "rouTextbutt":
                SetCurrGameInfo(rouhash,"rou");
                break;
        }
        // Places the marker 2 units below the chosen tab.
        selectButt.transform.localPosition = obj.transform.localPosition + new Vector3(0,-2,0);
    }

    /// <summary>
    /// Does the same as disappear but plays no tap sound and does not clear the spinner or pending
    /// request.
    /// </summary>
    void OnClick(GameObject obj)
    {
        if(Global.isInGame())
            BJPlayerManager.instance.anim_3dParent.gameObject.SetActive(true);
        UGUI_TweenFunc.DelDaskAnim(Instance.gameObject, 0.3f, 0.2f);
    }
    

    /// <summary>
    /// Collapses the normal gift row vertically over 0.2 s, then grows the senior row. The senior
    /// tab becomes inactive at full opacity, and the normal tab is re-enabled at half opacity.
    /// showNormalVipUI is the mirror image.
    /// </summary>
    void showSeniorVipUI(GameObject obj)
    {
        normGiftParent.transform.DOScaleY(0f, 0.2f).OnComplete(()=> { SeniorGiftParent.transform.DOScaleY(1, 0.2f); } );
        normalVipbutt.enabled = true;
        seniorVipbutt.enabled = false;
        normalVipbutt.GetComponent<CanvasGroup>().alpha = 0.5f;
        seniorVipbutt.GetComponent<CanvasGroup>().alpha = 1f;
    }
    void showNormalVipUI(GameObject obj)
    {
        SeniorGiftParent.transform.DOScaleY(0f, 0.2f).OnComplete(() => { normGiftParent.transform.DOScaleY(1f, 0.2f); });

        normalVipbutt.enabled = false;
        seniorVipbutt.enabled = true;
        normalVipbutt.GetComponent<CanvasGroup>().alpha = 1f;
        seniorVipbutt.GetComponent<CanvasGroup>().alpha = 0.5f;
    }

    // 点击了送礼按钮
    public void sendButtonClick(GameObject obj)
    {
        SoundsManager.Tap();
        // Sends the last item index chosen through itemButtonClick; with no item picked (-1) nothing
        // is sent and the card stays.
        if (currentItemIndex == -1) return;
        // The gift goes to the user on this card, identified by username.
        GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().sendUseItem(currentItemIndex, player.username);
		
		disappear (null);
    }
	/// <summary>
	/// Close path for the background box and for the gift, friend and chat actions. It restores the
	/// 3D table objects when in a game, plays the close animation, and drops the spinner and any
	/// profile request still pending.
	/// </summary>
	private void disappear(GameObject obj)
    {
        SoundsManager.Tap();
        if (Global.isInGame())
            BJPlayerManager.instance.anim_3dParent.gameObject.SetActive(true);
        UGUI_TweenFunc.DelDaskAnim(Instance.gameObject, 0.3f, 0.2f);
		
		deletLoading ();
    }
    /// <summary>
    /// Assigning refreshes the buttons and starts both the profile request and the avatar download,
    /// so isChat must be set first.
    /// </summary>
    public Player player
    {
        get { return currentPlayer; }
        set
        {
            currentPlayer = value;
            updateShow();

			RequirePhotoUrl ();
        }
    }
    
    // 加好友
    public void OnBeFriendButtonClick(GameObject obj)
    {
        SoundsManager.Tap();
        // Only a non-friend gets a request: a socket message plus an HTTP notice sent with no
        // callback. The card closes either way.
        if (!FPanelData.isMyFriend(player.username))
        {
            CyradorStat.setPoint("ClickAddGameFriend", "社交");

            GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().sendBeFriend(player.username);
            var url = Configs.HttpServerUrl + "/main/purpose.php?ac=drop&cmd=addfriend&" + "sk=" + UserData.sessionKey;
            BGHttpRequest.simpleRequest(null, BGHttpRequest.RequestType.TEXT, url, false);
        }

        disappear(null);
    }

    /// <summary>
    /// Asks the server to remove the shown player's seat with flag 0 and records that seat in Tpos.
    /// The card is destroyed at once, without the close animation or clearing a pending request.
    /// </summary>
    public void SendDismissInfo(GameObject obj)
    {
        SoundsManager.Tap();
        GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().sendDismiss(player.pos, 0);
        BJPlayerManager.instance.Tpos = player.pos;

        if(Global.isInGame())
            BJPlayerManager.instance.anim_3dParent.gameObject.SetActive(true);
        Destroy(Instance.gameObject);
    }
    
    /// <summary>
    /// Sends the same request with flag 1, but records no Tpos and plays no sound.
    /// </summary>
    void ShowTips(GameObject obj)
    {
        GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().sendDismiss(player.pos, 1);
        if(Global.isInGame())
            BJPlayerManager.instance.anim_3dParent.gameObject.SetActive(true);
        Destroy(Instance.gameObject);
    }

    // 聊天
    public void ChatToClick(GameObject obj)
    {
        SoundsManager.Tap();
        
        // With an empty nickname nothing happens and the card stays open.
        if (player.nickname == string.Empty)
        {
            return;
        }
        CyradorStat.setPoint("ClickChat", "社交");
        
        FloatChatManager chat = FloatChatManager.intance;
        // When no chat manager exists, the card still closes.
        if (chat != null)
        {
            chat.setPrivateChat(player.uid, player.username, player.nickname);
        }
        disappear(null);
    }

    /// <summary>
    /// Button visibility depends on friendship, chat mode, the best room flag and whether the local
    /// player is seated. Seats 0 to 5 count as seated, and an unseated player (or one in the hall,
    /// with no table) gets no gift or kick button.
    /// </summary>
    public void updateShow()
    {
        if (currentPlayer != null)
        {
            if (!isChat)
            {
                // The gift button is shown first for non-chat cards; the seat check below may hide
                // it again.
                openGiftButt.gameObject.SetActive(true);
            }
            
            if (FPanelData.isMyFriend(player.username))
            {
                addFriendButt.gameObject.SetActive(false);
                ChatSendButt.gameObject.SetActive(true);
                
                if (!isChat)
                {
                    // The kick button is hidden whenever BJGameSceneManager reports
                    // is_EnterBastRoom.
                    dismissButt.gameObject.SetActive(!BJGameSceneManager.intance.is_EnterBastRoom);
                }
                
                if (BJPlayerManager.selfPlayer != null && BJPlayerManager.selfPlayer.pos < 6 && BJPlayerManager.selfPlayer.pos >= 0)
                {
                    
                }
                else
                {
                    openGiftButt.gameObject.SetActive(false);
                    dismissButt.gameObject.SetActive(false);
                }
            }
            else
            {
                addFriendButt.gameObject.SetActive(true);
                ChatSendButt.gameObject.SetActive(false);
                
                if (!isChat)
                {
                    dismissButt.gameObject.SetActive(!BJGameSceneManager.intance.is_EnterBastRoom);
                }
                
                if (BJPlayerManager.selfPlayer != null && BJPlayerManager.selfPlayer.pos < 6 && BJPlayerManager.selfPlayer.pos >= 0)
                {
                    
                }
                else
                {
                    openGiftButt.gameObject.SetActive(false);
                    dismissButt.gameObject.SetActive(false);
                }
            }
            // The profile lookup is keyed by username. Its handle is kept so that deletLoading can
            // cancel it.
            var requestString = Configs.HttpServerUrl + "/main/personal_new.php?" + "type=username&username=" +
                            currentPlayer.username;

            handlerid = BGHttpRequest.simpleRequest(callBackPlayInfo, BGHttpRequest.RequestType.TEXT, requestString, false);
			// The spinner stays until callBackPlayInfo or disappear removes it.
			load = FPAlertDialog.showloading (transform, Vector3.zero);
            Debuger.LogError("GameUserInfo=" + requestString);
        }

        //在这边让加好友按钮和打赏礼物按钮不可见；
        if (currentPlayer.username.Equals(UserData.username))
        {
            // Runs after every branch above, so your own card ends with none of the four action
            // buttons.
            addFriendButt.gameObject.SetActive(false);
            ChatSendButt.gameObject.SetActive(false);
            openGiftButt.gameObject.SetActive(false);
            dismissButt.gameObject.SetActive(false);
        }
    }

    public void itemButtonClick(int index)
    {
        currentItemIndex = index;
    }

	GameObject Load;
	/// <summary>
	/// Holds the spinner from showloading; deletLoading destroys it and sets this back to null.
	/// </summary>
	GameObject load;
    private Player currentPlayer;
	/// <summary>
	/// Holds the pending request handle, or 0 when none. deletLoading cancels it only when
	/// positive.
	/// </summary>
	private int handlerid;
	void callBackPlayInfo(object data)
    {
        // Null data counts as a failed request; only the spinner is removed.
        if (data == null)
        {
        	deletLoading ();
            return;
        }
        else
        {
            deletLoading();
        }
        
        // The card may have been closed, or replaced by a newer one, while the request was pending.
        if (Instance != this)
        {
            return;
        }

        // The content is shown only once a reply arrives.
        panel.SetActive(true);
        var ret = data.ToString();
        Debug.Log("callBackPlayInfo=" + ret);
        // JSON that is not an object decodes to null, leaving the panel visible but unfilled.
        Hashtable json = MiniJSON.jsonDecode(ret) as Hashtable;
        if (json == null)
        {
            return;
        }
        var level = json["level"].ToString();
        // These lines overwrite uid, nickname and username on the Player object that was assigned
        // to this card.
        player.uid = System.Convert.ToInt32(json["uid"]);
        player.nickname = System.Convert.ToString(json["nickname"]);
        player.username = System.Convert.ToString(json["username"]);


        levelvalue.text = "LV:" + level;
        nameLabel.text = player.nickname;

        bjhash = json["achieve_10"] as System.Collections.Hashtable;
        bacchash = json["achieve_9"] as System.Collections.Hashtable;
        rouhash = json["achieve_21"] as System.Collections.Hashtable;
       
        
        // A missing or empty signature shows the localized placeholder.
        if (string.IsNullOrEmpty(System.Convert.ToString(json["sign"])))
        {
            signMsg.text = Localization.instance.Get("signatureTitle");
        }
        else
        {
            signMsg.text = System.Convert.ToString(json["sign"]);
        }

        golds.text = NumberUtil.formatAddDou(System.Convert.ToString(json["golds"]));

        // Shows the bj stats first and moves the marker to that tab.
        changeInfoClick(bjbutt);
       
        // vip must be present and numeric. seniorVip may be absent or null, and either counts as
        // 0.
        var vipLevel = int.Parse(json["vip"].ToString());
        int seniorvipLevel = 0;
        if (json.ContainsKey("seniorVip"))
        {
            if (json["seniorVip"] == null)
                seniorvipLevel = 0;
            else
                seniorvipLevel = int.Parse(json["seniorVip"].ToString());
        }

        // At most one badge shows, and senior wins. For example, vip 3 with seniorVip 1 shows only
        // the senior badge, and vip 0 with seniorVip 0 shows none.
        vipSprite.enabled = vipLevel > 0 && seniorvipLevel == 0;
        SeniorVIPSprite.enabled = seniorvipLevel > 0;
    }

    void RequirePhotoUrl()
    {
        // Int Random.Range excludes the upper bound, so 100 to 9999 is appended. Repeated
        // downloads therefore use differing URLs, e.g. ...&type=large&4271.
        var dif = UnityEngine.Random.Range(100,10000);
		string photoUrl = Configs.HttpServerAvatarUrl + player.username + "&type=large&"+dif;
        Debug.Log("headPhotoUrl---" + photoUrl);
        headImage.Download(photoUrl, "Game");
    }

    void SetCurrGameInfo(System.Collections.Hashtable stats, string key)
    {
        if (stats == null)
        {
            return;
        }

        // rounds and wins must be present and parse as integers.
        int rounds = int.Parse(stats["rounds"].ToString());
        int wins = int.Parse(stats["wins"].ToString());
        // Zero rounds shows 0.00% instead of dividing. Otherwise, 3 wins over 8 rounds gives
        // 3/8*100 = 37.50%.
        if (rounds == 0)
        {
            winRatioValue.text = Localization.instance.Get("winRatio") + 0.ToString("0.00") + "%";
        }
        else
        {
            winRatioValue.text = Localization.instance.Get("winRatio") + ((float)wins / rounds * 100f).ToString("0.00") + "%";
        }
        
        winRoundsValue.text = Localization.instance.Get("handswon") + NumberUtil.formatAddDou(stats["wins"].ToString());
        playRoundsValue.text = Localization.instance.Get("handsplayed") + stats["rounds"].ToString();
        // 捞码
        if (key == "bj")
        {
            MaxlottoValue.text = Localization.instance.Get("topLotto") + stats["maxlott"].ToString();
        }
        else if (key == "bacc" || key == "rou")
        {
            MaxlottoValue.text = Localization.instance.Get("topjackpot") + stats["maxlott"].ToString();
        }
    }

    /// <summary>
    /// On null data, retries RequirePhotoUrl after a FrameDelayCall wait of 200, unless headImage
    /// is gone. On success, gives the head image its own copy of maskheadMater and stores the
    /// texture on the player.
    /// </summary>
    void photoCallBack(object data)
    {
        if (data == null)
        {
            FrameDelayCall.Add(() =>
            {
                if (headImage == null)
                {
                    return;
                }
				
                RequirePhotoUrl();
            }, 200);
            return;
        }


        var value = data as Texture2D;

        if (headImage == null)
        {
            return;
        }

        headImage.material = Instantiate(Resources.Load("maskheadMater")) as Material;

        player.MainTexture = value;
    }

    /// <summary>
    /// Returns 0 for level 1 or below. Otherwise, with n = level - 1, it computes
    /// 200·n·(n+1)·(2n+4)/6; level 3 gives n = 2 and 200·2·3·8/6 = 1600.
    /// </summary>
    long getexp(long nlevel)
    {
        long nrtn = 0;
        nlevel--;
        if (nlevel > 0)
        {
            nrtn = 200 * nlevel * (nlevel + 1) * (2 * nlevel + 4) / 6;
        }
        return nrtn;
    }

    /// <summary>
    /// A null player opens no card.
    /// </summary>
    public static void newUserInfo(Player inPlayer, bool is_Chat = false)
    {
        if (inPlayer == null)
        {
            print("XXXXXXXXXXXXXXXXXXXXmeiyou ");
            return;
        }
        createPanel(inPlayer, is_Chat);
    }

    /// <summary>
    /// Opens a new card under the object named Canvas, sized to the UI root. The previous card is
    /// destroyed after 0.5 s, but Instance moves to the new card at once, so a late reply to the
    /// old card fails its Instance check.
    /// </summary>
    private static void createPanel(Player inPlayer, bool is_Chat = false)
    {
        if (Instance != null)
        {
            Destroy(Instance.gameObject, 0.5f);
        }

        Transform canvasTransform = GameObject.Find("Canvas").transform;

        var path = "GamePrefab/BJpersionalInfoPanel";
        var obj = FPanelHelper.CloneObj(canvasTransform, path);

        float width = UGUI_RootHelper.intance.mRootWidth;
        float height = UGUI_RootHelper.intance.mRootHight;

        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        Instance = obj.GetComponent<BJGameUserInfoPanel>();
        Instance.isChat = is_Chat;
        Instance.player = inPlayer;
        FPanelHelper.OpenPanelAnim(Instance.gameObject);
        if (is_Chat)
        {
            // Forces the gift and kick buttons off for chat cards after updateShow, whatever the
            // prefab starts with.
            Instance.openGiftButt.SetActive(false);
            Instance.dismissButt.gameObject.SetActive(false);
        }
    }
    
	/// <summary>
	/// Removes the spinner and cancels the profile request, then resets both fields so a second
	/// call does nothing.
	/// </summary>
	private void deletLoading()
	{
		if(load != null)
		{
			DestroyImmediate(load);
			load = null;
		}
		
		if (handlerid > 0)
		{
			BGHttpRequest.cancelRequest(handlerid);
			handlerid = 0;
		}
	}
}
