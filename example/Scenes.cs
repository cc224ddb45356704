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
            // The bankrupt offer's panel is made when the offer comes.
            scene.PreferValuePanel = null;
        });
    }

    /// <summary>
    /// The table's side paths: the emote panel (its tabs switch grids that sit under parents of their
    /// own), the be-banker button, the jackpot's side-bet toggle and its help panel, the
    /// bust-the-dealer countdown and bust image, the crazy task, the four-hour gift box, the small
    /// button of the bankrupt offer, the shop panel, the settings and leave buttons of each room's
    /// menu, and the profile card's gift buttons (normal items 1-6, senior ones 32-37).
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
        Transform card = Prefab("GamePrefab/BJpersionalInfoPanel").transform;
        for (int i = 1; i <= 6; i++)
        {
            card.Find("normGiftParent/gift_" + i).GetComponent<BJGameItemButton>().index = i;
            card.Find("SeniorGiftParent/gift_" + i).GetComponent<BJGameItemButton>().index = 31 + i;
        }
    }
}
