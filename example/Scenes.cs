// The scene builders the host registers: each makes only the roots that code finds by name and adds
// their main scripts; the rest comes from the engine stand-in's placeholders.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    public const string First = "Login";

    public static void Register()
    {
        Engine.RegisterScene("Login", Login);
        Engine.RegisterScene("Hall", Hall);
        LoadScene();
        Engine.RegisterScene("Table", () => Engine.Root("TableEntry").AddComponent<TableEntry>());
        Engine.RegisterScene("BastTable", () => Engine.Root("TableEntry").AddComponent<TableEntry>().room = "bast");
        Engine.RegisterScene("DuelTable", () => Engine.Root("TableEntry").AddComponent<TableEntry>().room = "duel");
        Engine.RegisterScene("empty", () => { });
    }

    /// <summary>
    /// Adds a script at a path; set, when given, fills its inspector fields before it wakes.
    /// </summary>
    static T Add<T>(string path, Action<T> set = null) where T : Component
    {
        GameObject go = Engine.Root(path);
        if (set == null) return go.AddComponent<T>();
        go.SetActive(false);
        T c = go.AddComponent<T>();
        set(c);
        go.SetActive(true);
        return c;
    }

    /// <summary>A prefab: an asset outside the scene.</summary>
    static GameObject Prefab(string name) { return (GameObject)Resources.Load(name); }

    /// <summary>An inactive object of the scene that code shows later.</summary>
    static GameObject Hidden(string path)
    {
        GameObject go = Engine.Root(path);
        go.SetActive(false);
        return go;
    }

    static void Login()
    {
        Add<LoginSceneManager>("LoginSceneManager");
        Add<LoginCancel>("LoginSceneManager/loadingPanel/LoginCancel");
        Engine.Root("Canvas");
        GameObject form = Hidden("Panel/CyradorRegLoginPanel");
        form.AddComponent<PositionTween>();
        Add<GuestButtonScript>("Panel/GuestButton", b => b.LoginByCyrador = form.AddComponent<CyradorRegLoginManager>());
        Add<FacebookButtonScript>("Panel/FacebookButton");
        Add<TencentButtonScript>("Panel/TencentButton");
        Add<SinaButtonScript>("Panel/SinaButton");
        Add<LoginNotice>("Panel/LoginNotice");
        Add<LoginHelpBtnClick>("Panel/HelpButton", b => b.helppanel = Prefab("helppanel"));
        Add<LoginProducerClick>("Panel/Producer").transform.localPosition = new Vector3(0, -730, 0);
        Add<UILabel>("Panel/Version").gameObject.AddComponent<VerBundle>();
        LoginWidgets();
    }

    static void Hall()
    {
        const string hall = "SCGUI/HallPanel/";
        Add<UGUI_RootHelper>("SCGUI");
        Add<HallSceneManager>("SCGUI/HallPanel");
        Add<HallFloatChatMsg>("SCGUI/HallPanel");
        HallRoomItem item = Prefab("hallroomItem").GetComponent<HallRoomItem>();
        item.roomTypeImages = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            item.roomTypeImages[i] = item.transform.Find("roomType" + (i + 1));
            item.roomTypeImages[i].gameObject.SetActive(false);
        }
        Add<HallRoomManger>("SCGUI/HallPanel", m => m.hallroomItem = m.hallBjRoomItem = m.hallRouRoomItem = item.gameObject);
        Add<HallScenePosition>("SCGUI/HallPanel");
        Add<createTopBar>("SCGUI/HallPanel", c => c.topbar = Prefab("topbar").transform);
        Add<HallActiveButtPanel>(hall + "ActiveButtPanel");
        GameObject getMoney = Hidden(hall + "getMoney");
        Add<CyradorHallNewAccountBtn>(hall + "NewAccountButton", b => b.getMoney = getMoney);
        Add<HallPropButtonClick>(hall + "PropButton");
        ActiveCenter center = Add<ActiveCenter>(hall + "ActivityButton");
        center.gameObject.AddComponent<HallActivityBtnClick>();
        center.gameObject.AddComponent<Button>().onClick.AddListener(center.CommentUrl);
        Add<TurnTableGifts>(hall + "TurnTable", t => t.labels = new[] { Add<UILabel>(hall + "TurnTable/Gift1"), Add<UILabel>(hall + "TurnTable/Gift2"), Add<UILabel>(hall + "TurnTable/Gift3") });
        TurnTableAnim chip = Add<TurnTableAnim>(hall + "TurnTable/Chip"), stone = Add<TurnTableAnim>(hall + "TurnTable/Stone");
        chip.gameObject.AddComponent<Button>().onClick.AddListener(chip.Chip_Anim);
        stone.gameObject.AddComponent<Button>().onClick.AddListener(stone.Stone_Anim);
        Hidden("Panel/PropsPrefab").AddComponent<PositionTween>();
        // The notice board scrolls its text's parent, which starts at x 350.
        Transform boardText = Prefab("GameNotificationBoard").transform.Find("textBox/textLabel");
        boardText.parent.localPosition = new Vector3(350, 0, 0);
        boardText.root.GetComponent<GameNotificationBoard>().textLabel = boardText.GetComponent<Text>();
        Add<OnLinePlayerScript>("OnlinePlayerButton");
        Engine.Root("Canvas");
        Engine.Root("Mouse Gestures");
        HallWidgets();
        PersonalPanels();
        HallChat();
    }

    /// <summary>
    /// The chat panel (FloatChatManager) at "Panel/NewChatPanel", where the task server's chat finds
    /// it, parked above the screen (y 540) as its close leaves it. Its grids have parents of their own
    /// (the code shows and hides the parents), the quick phrases' drawer starts closed, and the row
    /// prefabs carry their texts (rows are made under the hidden panel). In a game the short lines go
    /// to outDisplay.
    /// </summary>
    static FloatChatManager ChatPanel(Transform outDisplay)
    {
        FloatChatLine line = Prefab("GamePrefab/chatlinePrefab").GetComponent<FloatChatLine>();
        line.textLabel = line.GetComponent<Text>();
        line.clickButt = line.GetComponent<Button>();
        FloatChatQuickMsg quick = Prefab("GamePrefab/quickChatButtPrefab").GetComponent<FloatChatQuickMsg>();
        quick.infoTxt = quick.GetComponent<Text>();
        FloatChatOutLine outLine = Prefab("GamePrefab/outChatlinePrefab").GetComponent<FloatChatOutLine>();
        outLine.textLabel = outLine.GetComponent<Text>();
        outLine.GetComponent<RectTransform>().sizeDelta = new Vector2(280, 60);
        Transform panel = Engine.Root("Panel/NewChatPanel").transform;
        panel.localPosition = new Vector3(0, 540, 0);
        Hidden("Panel/NewChatPanel/quickChatPanel");
        FloatChatManager chat = Add<FloatChatManager>("Panel/NewChatPanel", m =>
        {
            m.publicChatGrid = panel.Find("PublicChatScroll/publicChatGrid");
            m.privateChatGrid = panel.Find("PrivateChatScroll/privateChatGrid");
            m.quickChatGrid = panel.Find("quickChatPanel/quickChatGrid");
        });
        chat.outDisplayGrid = outDisplay;
        return chat;
    }

    /// <summary>The hall's chat button opens the panel as the table's toolbar does (BJGameButtsContral.ChatClick).</summary>
    static void HallChat()
    {
        FloatChatManager chat = ChatPanel(null);
        Add<Button>("SCGUI/HallPanel/ChatButton").onClick.AddListener(() =>
        {
            chat.gameObject.SetActive(true);
            chat.boxMainImage.gameObject.SetActive(true);
            SC_Tween.DOLocalMoveY(chat.transform, 0, 0.5f, false);
        });
    }

    /// <summary>
    /// The table (Global.goToloadScene): the "GameSceneManager" root with the table's three managers,
    /// the UI root "Canvas" with the game panel, and the bet bar, toolbar and activity objects the
    /// managers reach through their singletons. Objects whose parent the code switches on and off get
    /// a parent of their own.
    /// </summary>
    static void LoadScene()
    {
        Engine.RegisterScene("loadScene", () =>
        {
            GameObject canvas = Engine.Root("Canvas");
            canvas.AddComponent<UGUI_RootHelper>();
            Transform panel = canvas.transform.Find("GamePanel");
            panel.Find("playersContralsPanel");
            // The table's loading overlay carries the loading bar.
            Resources.Load<GameObject>("FPLoading2").GetComponent<LoadingData>();
            // A seat's head is its head object, which the system banker's seat hides.
            BJGamePlayer seat = Resources.Load<GameObject>("GamePrefab/BJGamePlayerprefab").GetComponent<BJGamePlayer>();
            seat.headObj = seat.transform.Find("head").gameObject;
            seat.head = seat.headObj.GetComponent<BJGamePlayerHead>();
            // Each poker set's flags sit under a panel that the set shows and hides.
            BJGamePokersSet pokers = Resources.Load<GameObject>("GamePrefab/BJGamePokersSetPrefab").GetComponent<BJGamePokersSet>();
            pokers.flag1 = pokers.transform.Find("flags/flag1").gameObject;
            pokers.flag2 = pokers.transform.Find("flags/flag2").gameObject;
            // The table menu: stand up and leave on the normal room's panel.
            Transform menu = Resources.Load<GameObject>("GamePrefab/menuContrals").transform;
            menu.GetComponent<BJGameMenuContral>();
            menu.Find("NormRoompanel/standUpButt").GetComponent<BJStandUp>();
            menu.Find("NormRoompanel/returnButt").GetComponent<BJReturnButton>();
            // The blackjack knight is a child of its animation.
            Resources.Load<GameObject>("BlackKnight").transform.Find("blackKnight_prefab");
            // The bet bar: the slider and the +/- buttons on its panel; the bet button opens it and bets.
            GameObject bar = panel.Find("BetBar").gameObject;
            bar.SetActive(false);
            BJGameBetController bet = bar.AddComponent<BJGameBetController>();
            bet.Panel = bar.transform.Find("Panel").gameObject;
            bet.sliderObj = bet.Panel.transform.Find("sliderObj").gameObject.AddComponent<Slider>();
            // A drag of the slider ends as it is let go.
            var release = new EventTrigger.Entry { eventID = EventTriggerType.PointerUp };
            release.callback.AddListener(data => bet.ChangeValue());
            bet.sliderObj.gameObject.AddComponent<EventTrigger>().triggers.Add(release);
            bet.betValue = bet.Panel.transform.Find("betValue").gameObject.AddComponent<Text>();
            bet.jiaButt = bet.Panel.transform.Find("jiaButt").gameObject.AddComponent<UUIEventListener>();
            bet.jianButt = bet.Panel.transform.Find("jianButt").gameObject.AddComponent<UUIEventListener>();
            bet.quickBetButt = bar.transform.Find("quickBetButt").gameObject;
            bet.quickBetButt.AddComponent<Button>().onClick.AddListener(bet.clickedBetButton);
            bar.SetActive(true);
            panel.Find("Toolbar").gameObject.AddComponent<BJGameButtsContral>();
            panel.Find("Activities").gameObject.AddComponent<BJGameActiveManger>();

            GameObject manager = Engine.Root("GameSceneManager");
            manager.SetActive(false);
            BJGameSceneManager scene = manager.AddComponent<BJGameSceneManager>();
            scene.sysGold_lab = panel.Find("sysGold/sysGold_lab").gameObject.AddComponent<Text>();
            BJPlayerManager players = manager.AddComponent<BJPlayerManager>();
            players.sitParent = panel.Find("sitParent").gameObject;
            players.PlayerParent = panel.Find("PlayerParent");
            players.pokerInfoParent = panel.Find("pokerInfoParent");
            players.chipsParent = panel.Find("chipsParent");
            players.BetButtParent = panel.Find("BetButtParent");
            // The operate buttons, by the index their clicks pass on: double, stand, split, hit.
            BJGameOperateButtonsManager operate = panel.Find("operateButtons").gameObject.AddComponent<BJGameOperateButtonsManager>();
            string[] buttons = { "doubleButton", "stopButton", "splitButton", "givePokerButton" };
            for (int i = 0; i < buttons.Length; i++)
                panel.Find("operateButtons/" + buttons[i]).GetComponent<BJGameOperateButton>().index = i;
            manager.AddComponent<BJGameSelfManager>().operateButtonsManager = operate;
            SidePaths(panel, scene);
            manager.SetActive(true);
            TableWidgets();
            ProfileCard();
            // The bankrupt offer's panel is made when the offer comes.
            scene.PreferValuePanel = null;
            // The toolbar's chat button opens the chat panel; the short chat lines show on the table.
            panel.Find("Toolbar").GetComponent<BJGameButtsContral>().chatMangerPanel = ChatPanel(panel.Find("chatLines")).transform;
        });
    }

    // ---- The older NGUI widgets and the test scripts, each on an object of the scene it
    // belongs to, wired as the scene's inspector would.

    /// <summary>
    /// The login screen's debug and test buttons (Facebook and the Label1 it removes, settings, local,
    /// the test and live server switch), the version on a system-font label and a title.
    /// </summary>
    static void LoginWidgets()
    {
        Add<UILabel>("Panel/Label1");
        Add<LoginHomeFb>("Panel/HomeFb");
        Add<LoginSetBtnClick>("Panel/SetButton");
        Add<LocalButtonClick>("Panel/LocalButton");
        Add<WebCeShi>("Panel/TestServer");
        Add<WebCeShi>("Panel/LiveServer", b => b.webButton = WebCeShi.WebServer.Waiweb);
        // A root of its own, not a placeholder: it has no UILabel.
        var sysVersion = new GameObject("SysVersion");
        sysVersion.AddComponent<UISysFontLabel>();
        sysVersion.AddComponent<VerBundle>();
        Add<PixelReflectFontScript>("Panel/Title");
    }

    /// <summary>
    /// The hall's older pieces: a press-scale button, the pager (three pages, a click loads the hall
    /// again), a scroll list clipped 200 high, a click listener, the finger gestures (a marker that
    /// follows the finger, tap and long press), the duel room's test button, the touch test, the chat
    /// item stacker and an empty button.
    /// </summary>
    static void HallWidgets()
    {
        const string hall = "SCGUI/HallPanel/";
        Add<BJShowPanelButton>(hall + "ShowPanelButton");
        Global.list_count = 3;
        Global.list_go_name = "Hall";
        Add<Move>(hall + "Pager");
        Add<UIPanel>(hall + "List").clipRange = new Vector4(0, 0, 400, 200);
        Add<childList>(hall + "List/item1");
        Add<childList>(hall + "List/item2").transform.localPosition = new Vector3(0, 300, 0);
        ButttonEventListener.ButtEvent(Engine.Root(hall + "EventButton")).click = go => Debug.Log(go.name + " clicked");
        GameObject camera = Engine.Root("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        Add<MoveToFinger>("Mouse Gestures/FingerMarker");
        Add<TBTap>(hall + "TapArea").OnTap += tap => Debug.Log("tap at " + tap.FingerPos.x + "," + tap.FingerPos.y);
        Add<TBLongPress>(hall + "TapArea").OnLongPress += press => Debug.Log("long press");
        Add<TestToomBut>(hall + "TestRoomButton");
        Add<UIEaseTouchTest>(hall + "EaseTouchTest");
        testRectTransform chat = Add<testRectTransform>(hall + "ChatTest", t => t.chatItem = Prefab("chatItem"));
        chat.gameObject.AddComponent<Button>().onClick.AddListener(chat.AddChatItem);
        Add<xxxxx>(hall + "xxxxx");
    }

    /// <summary>
    /// The table's older NGUI pieces: the banker's localized name plate, the chat channels and a chat
    /// line, the emote panel's button, touch area, type button and a sprite animation, the options panel
    /// and the button that opens it, the item panel and its button, a popup closed by a click outside
    /// its content, the bet trim and sure-bet buttons, floating text, a vital bar, the sit-down pulse,
    /// the chat input's line width, the UI root's height, layout helpers, an empty test script and a boom
    /// whose tnt lies below the table.
    /// </summary>
    static void TableWidgets()
    {
        const string panel = "Canvas/GamePanel/";
        GameObject banker = Add<UILabel>(panel + "banker").gameObject;
        banker.AddComponent<myUILocalize>();

        GameChatTextLine line = Add<GameChatTextLine>("ChatBPanel/line");
        string[] channels = { "person", "public", "world" };
        var tabs = new GameChatChannelButton[channels.Length];
        for (int i = 0; i < tabs.Length; i++)
        {
            int index = i;
            tabs[i] = Add<GameChatChannelButton>("ChatBGameObject/" + channels[i], b => b.channelIndex = index);
            tabs[i].clicked = c =>
            {
                foreach (GameChatChannelButton tab in tabs)
                    if (tab.channelIndex == c) tab.toSelected(); else tab.toNormal();
                line.setText("Anna", "hello", c);
            };
        }

        GameEmoPanelControlButton emo = Add<GameEmoPanelControlButton>(panel + "EmoButton", b => b.parentPanel = Engine.Root(panel + "Toolbar/emoMangerPanel"));
        Add<GameEmoTouch>(panel + "EmoTouch", t => t.button = emo);
        Add<GameEmoTypeButton>(panel + "EmoType", b => b.index = 2).clicked = i => Debug.Log("emote type " + i);
        UISprite frames = Add<UISprite>(panel + "EmoAnimation");
        frames.atlas = Prefab("EmoAtlas").GetComponent<UIAtlas>();
        foreach (string name in new[] { "emo_1", "emo_2", "emo_3" })
            frames.atlas.spriteList.Add(new UIAtlas.Sprite { name = name });
        GameEmoAnimation anim = frames.gameObject.AddComponent<GameEmoAnimation>();
        anim.mPrefix = "emo_";
        anim.mFPS = 10;
        anim.loop = false;

        GameObject openOptions = Engine.Root(panel + "TestLight");
        BJGameOptionsController options = Add<BJGameOptionsController>(panel + "OptionsPanel", o => o.controllerButton = openOptions);
        Add<TestLight>(panel + "TestLight", t => t.iPhoneOptionsController = options.gameObject);

        BJShowItemSelectPanel items = Add<BJShowItemSelectPanel>(panel + "ItemSelect");
        UIPanel itemsClip = items.GetComponent<UIPanel>();
        itemsClip.clipRange = new Vector4(0, 0, 300, 40);
        ButttonEventListener.ButtEvent(Engine.Root(panel + "ItemsButton")).click = go =>
        {
            if (itemsClip.clipRange.w < BJShowItemSelectPanel.MAX) items.show(); else items.hide();
        };

        Engine.Root("UIRoot/Camera").AddComponent<UICamera>();
        Add<BJUIRootHelper>("UIRoot");
        // A popup in a corner, 100 across, with its content just above it.
        GameObject popup = Engine.Root(panel + "Popup");
        popup.transform.localPosition = new Vector3(500, 250, 0);
        popup.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
        GameObject content = Engine.Root(panel + "Popup/content");
        content.transform.localPosition = new Vector3(0, 60, 0);
        content.AddComponent<BoxCollider>();
        ClickOutsideEvent outside = ClickOutsideEvent.AddClickEvent(popup);
        outside.OnReceive = () => popup.SetActive(false);
        outside.InReceive = () => Debug.Log("click in the popup's content");

        GameObject bar = Engine.Root(panel + "BetBar");
        foreach (bool add in new[] { true, false })
            Add<BJGameBetTrimButton>(panel + "BetBar/Panel/" + (add ? "trimAdd" : "trimSub"), b => b.isAdd = add).clicked = isAdd => bar.SendMessage(isAdd ? "AddNumClick" : "JianNumClick", null);
        Add<BJGameSureBetButton>(panel + "SureBet", b => b.GetComponent<UIButtonMessage>().functionName = "okBetButtonClicked");

        FloatingText text = Prefab("FloatingText").GetComponent<FloatingText>();
        text.label = text.GetComponent<UILabel>();
        text.TPosition = text.GetComponent<TweenPosition>();
        Add<FlotingTextDriver>(panel + "FloatingTextButton", d =>
        {
            d._ft = text;
            d._target = banker;
            d.parent = Engine.Root("Canvas/GamePanel").transform;
        });
        VitalBar vital = Add<VitalBar>(panel + "VitalBar");
        Add<VitalBarDriver>(panel + "VitalBarButton", d =>
        {
            d.vbar = vital;
            d.curValue = 25;
            d.maxValue = 100;
            d.isDisplayText = true;
        });
        Add<GameSitDownEffect>(panel + "SitDownEffect").showEffect(true);
        UITextList list = Engine.Root(panel + "ChatInput/list").AddComponent<UITextList>();
        list.textLabel = list.GetComponent<UILabel>();
        list.maxWidth = 420.5f;
        Add<InputLineWidthController>(panel + "ChatInput", c => c._uiTextList = list);
        Engine.Root("Canvas/GamePanel").AddComponent<BJGameUIPanelAdjust>();
        Add<BJGameUIPosition>("GameSceneManager/roomName", p => p.compName = BJGameUIPosition.ComponentName.RoomName);
        Add<BJGameUIPosition>("GameSceneManager/recordText", p => p.compName = BJGameUIPosition.ComponentName.Record);
        Add<BGFadeOut>(panel + "BGFadeOut");
        // Its tnt (a child) lies below the table, where no widget lies.
        Add<TestBoom>(panel + "TestBoom").transform.localPosition = new Vector3(0, -2000, 0);
    }

    /// <summary>
    /// The profile card's prefab (BJGameUserInfoPanel): its stats tabs named as changeInfoClick reads
    /// them (side by side), and the gift buttons of its normal and senior pages.
    /// </summary>
    static void ProfileCard()
    {
        Transform card = Prefab("GamePrefab/BJpersionalInfoPanel").transform;
        BJGameUserInfoPanel info = card.GetComponent<BJGameUserInfoPanel>();
        info.bjbutt = card.Find("bjTextbutt").gameObject;
        info.baccbutt = card.Find("baccTextbutt").gameObject;
        info.roubutt = card.Find("rouTextbutt").gameObject;
        info.baccbutt.transform.localPosition = new Vector3(100, 0, 0);
        info.roubutt.transform.localPosition = new Vector3(200, 0, 0);
        info.normGiftParent = card.Find("openGiftButt/normGiftParent").gameObject;
        info.SeniorGiftParent = card.Find("openGiftButt/SeniorGiftParent").gameObject;
        // Six gift buttons on each page: the normal items 1-6 and the senior ones 32-37.
        for (int i = 1; i <= 6; i++)
        {
            info.normGiftParent.transform.Find("gift_" + i).GetComponent<BJGameItemButton>().index = i;
            info.SeniorGiftParent.transform.Find("gift_" + i).GetComponent<BJGameItemButton>().index = 31 + i;
        }
    }

    /// <summary>
    /// The hall's personal panel (FPanelMain with its use, send and close buttons), opened by
    /// SCGUI/HallPanel/FPanelButt: its left tabs (FPanelLeft, each tab's second animation taking the
    /// previous tab's page), the base page with the player's chips and bank (FPBaseValueDriver) and the
    /// bank, VIP and statistics screens, the props page whose polishButt shows the polish-card reward,
    /// the friends page's two tabs; and the profile card.
    /// </summary>
    static void PersonalPanels()
    {
        const string fp = "SCGUI/FPanel/";
        ProfileCard();
        GameObject panel = Hidden("SCGUI/FPanel");
        Add<Button>("SCGUI/HallPanel/FPanelButt").onClick.AddListener(() => panel.SetActive(true));
        panel.AddComponent<FPanelMain>();
        foreach (string butt in new[] { "FPanel_use_bt", "FPanel_send_bt", "FPanel_close_bt" })
            Add<UIButtonMessage>(fp + butt, m => { m.target = panel; m.functionName = butt + "OnClick"; });
        FPanelLeft left = Add<FPanelLeft>(fp + "Left");
        foreach (string page in new[] { "Base", "Prop", "Friend" })
        {
            GameObject tab = Engine.Root(fp + "Left/" + page + "Tab");
            tab.AddComponent<UIButtonPlayAnimation>().target = Engine.Root(fp + page).GetComponent<Animation>();
            tab.AddComponent<UIButtonPlayAnimation>();
            FPanelLeftDriver driver = Add<FPanelLeftDriver>(fp + "Left/" + page + "Tab", d => d.fPanelLeft = left);
            left.CurrentOne = left.CurrentOne ?? driver;
        }
        Add<FPBaseValueDriver>(fp + "Base");
        Add<FpBase_bankInfo>(fp + "Base/bankInfo");
        // Each VIP tip sits in a grid on its tab's page, the page the tab shows.
        Add<FpBase_vipInfo>(fp + "Base/vipInfo", v =>
        {
            v.SeniorButt = Engine.Root(fp + "Base/vipInfo/seniorVipButt").AddComponent<EventTriggerListener>();
            v.vipTipText = Engine.Root(fp + "Base/vipInfo/vipPage/grid/vipTipText").AddComponent<Text>();
            v.SeniorVipTipText = Engine.Root(fp + "Base/vipInfo/seniorPage/grid/SeniorVipTipText").AddComponent<Text>();
        });
        Add<FpBase_playInfo>(fp + "Base/playInfo", p =>
        {
            p.bjbutt = Engine.Root(fp + "Base/playInfo/bjButt");
            p.baccbutt = Engine.Root(fp + "Base/playInfo/baccButt");
            p.roubut = Engine.Root(fp + "Base/playInfo/rouButt");
        });
        // The reward's close button shows when its animation is over.
        GameObject polish = Hidden(fp + "Prop/PolishCard");
        Add<Button>(fp + "Prop/polishButt").onClick.AddListener(() => polish.SetActive(true));
        polish.AddComponent<FpProp_PolishCard>().butt = Hidden(fp + "Prop/PolishCard/butt").AddComponent<UUIEventListener>();
        // Each tab's page carries its introduction.
        FpFriendSelectEffect friend = Add<FpFriendSelectEffect>(fp + "Friend", f =>
        {
            f.checkmark = Engine.Root(fp + "Friend/checkmark");
            f.Introduction = Engine.Root(fp + "Friend/DragPanel/Introduction").AddComponent<UILabel>();
            f.Introduction1 = Engine.Root(fp + "Friend/DragPanel1/Introduction1").AddComponent<UILabel>();
        });
        friend.checkmark.transform.localPosition = new Vector3(200, 192, -1);
        Add<UIButtonMessage>(fp + "Friend/friendTab", m => { m.target = friend.gameObject; m.functionName = "FirstSelect"; });
        Add<UIButtonMessage>(fp + "Friend/topTab", m => { m.target = friend.gameObject; m.functionName = "SecondSelect"; });
    }


    /// <summary>
    /// The table's side paths: the emote panel (its tabs switch grids that sit under parents of their
    /// own), the be-banker button, the jackpot's side-bet toggle and its help panel, the
    /// bust-the-dealer countdown and bust image, the crazy task, the four-hour gift box, the small
    /// button of the bankrupt offer, the shop panel, the settings and leave buttons of each room's
    /// menu.
    /// </summary>
    static void SidePaths(Transform panel, BJGameSceneManager scene)
    {
        GameObject emo = panel.Find("Toolbar/emoMangerPanel").gameObject;
        emo.SetActive(false);
        emo.transform.localPosition = new Vector3(0, 1000, 0);
        GameEmoManager emotes = emo.AddComponent<GameEmoManager>();
        emotes.EmoButt1 = emo.transform.Find("EmoButt_1").gameObject.AddComponent<UUIEventListener>();
        emotes.EmoButt2 = emo.transform.Find("EmoButt_2").gameObject.AddComponent<UUIEventListener>();
        emotes.EmoButt3 = emo.transform.Find("EmoButt_3").gameObject.AddComponent<UUIEventListener>();
        emotes.EmoGrid1 = emo.transform.Find("EmoScroll_1/EmoGrid");
        emotes.EmoGrid2 = emo.transform.Find("EmoScroll_2/EmoGrid");
        emotes.EmoGrid3 = emo.transform.Find("EmoScroll_3/EmoGrid");
        emotes.EmoGrid2.parent.gameObject.SetActive(false);
        emotes.EmoGrid3.parent.gameObject.SetActive(false);
        // Each emote button's image is wired in its prefab: the hidden tabs' buttons are darkened before they wake.
        foreach (string kind in new[] { "normEmoButt_", "moFaEmoButt_", "xuanWuEmoButt_" })
            for (int i = 1; i <= 20; i++)
            {
                GameEmoButton button = Prefab("EmoAnimButtPrefab/" + kind + i).GetComponent<GameEmoButton>();
                button.bgimage = button.transform.Find("bgimage").GetComponent<Image>();
            }
        emo.SetActive(true);
        Hidden("Canvas/GamePanel/Toolbar/shopPanel").AddComponent<HallShopManger>();

        scene.beDealer = panel.Find("beDealer").gameObject;
        scene.beDealer.AddComponent<BJGameBeBankerButton>();
        scene.LottoPanel2 = panel.Find("LottoPanel2").gameObject;
        scene.LottoPanel2.transform.Find("buyLottoButt").gameObject.AddComponent<BJLottoBtn>();
        Prefab("BJlottHelpPanel").GetComponent<BJLottoHelp>();
        scene.BastCountdown = panel.Find("BastCountdown").gameObject;
        scene.BastCountdown.AddComponent<BJBastGameTime>();
        scene.BustSprite = panel.Find("BustSprite").gameObject.AddComponent<Image>();
        scene.BustSprite.enabled = false;
        Hidden("Canvas/GamePanel/CrazyTask/taskPanel");
        panel.Find("CrazyTask").gameObject.AddComponent<BJCrazyTaskPanel>();
        panel.Find("giftBox").gameObject.AddComponent<BJGiftController>();
        scene.PreferChipButt = Hidden("Canvas/GamePanel/PreferChipButt");
        scene.PreferChipButt.AddComponent<BJPreferChipInfo>();

        Transform menu = Prefab("GamePrefab/menuContrals").transform;
        foreach (string room in new[] { "NormRoompanel", "bastRoomPanel", "gamblerdulPanel" })
        {
            menu.Find(room + "/setButt").GetComponent<BJSetButt>();
            menu.Find(room + "/returnButt").GetComponent<BJReturnButton>();
        }
    }
}
