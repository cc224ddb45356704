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
            manager.SetActive(true);
            // The toolbar's chat button opens the chat panel; the short chat lines show on the table.
            panel.Find("Toolbar").GetComponent<BJGameButtsContral>().chatMangerPanel = ChatPanel(panel.Find("chatLines")).transform;
        });
    }
}
