// The scene builders the host registers: each makes only the roots that code finds by name and adds
// their main scripts; the rest comes from the engine stand-in's placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const string First = "Login";

    public static void Register()
    {
        Engine.RegisterScene("Login", Login);
        Engine.RegisterScene("Hall", Hall);
        Engine.RegisterScene("loadScene", LoadScene);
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
    /// The table scene as far as entering a room needs it: its manager, which connects the table socket.
    /// </summary>
    static void LoadScene()
    {
        Engine.Root("Canvas/GamePanel/playersContralsPanel");
        Add<BJGameSceneManager>("GameSceneManager");
    }
}
