using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The first scene's script. It makes the persistent "Socket" object with the socket services,
/// listens to the scene events of the game, logs in (as a guest, or with Facebook once its sign-in
/// answers; back from a table the session goes on) and, once the server config has arrived, connects
/// the chat with it and opens the hall.
/// </summary>
public class LoginSceneManager : MonoBehaviour
{
    /// <summary>
    /// Whether the task server runs (the config's turnPlate "task").
    /// </summary>
    public static bool IsTaskSever;

    static bool listening;

    /// <summary>
    /// Shown while a login runs; its cancel button (LoginCancel) stops it.
    /// </summary>
    public GameObject loadingPanel;

    bool logining;

    void Start()
    {
        Configs.version = Application.version;
        if (GameObject.Find("Socket") == null)
            createSocket();
        listenGameEvents();
        // A logout ends the session: a new login is made.
        if (LuaHelper.isLogoutLogin)
        {
            LuaHelper.isLogoutLogin = false;
            UserData.sessionKey = string.Empty;
        }
        if (string.IsNullOrEmpty(UserData.sessionKey))
            login(WebLoginManager.instance.guestHttpLogin);
        else
            login(WebLoginManager.instance.getServerXML);
    }

    /// <summary>
    /// The persistent "Socket" object with the socket services.
    /// </summary>
    public static void createSocket()
    {
        GameObject socket = new GameObject("Socket");
        DontDestroyOnLoad(socket);
        socket.AddComponent<ByteSocketHanler>();
        // Adds its dispatcher (BlackJackGameDataSocketHandler) itself.
        socket.AddComponent<BlackJackSocketHandler>();
        socket.AddComponent<BJTaskServerSocketHandler>();
        socket.AddComponent<ChatDataHandler>();
    }

    /// <summary>
    /// Once a session: entering a blackjack room loads the table scene; giving up a table (its
    /// reconnects failed) returns to the hall; a baccarat or roulette reconnect logs in again.
    /// </summary>
    static void listenGameEvents()
    {
        if (listening)
            return;
        listening = true;
        API.AddListener("ComEvent::GAME_SOCKET_ENRERGAME", () =>
        {
            if (GameTypeScript._gameType == GameTypeScript.GameType.blackjack)
                Global.goToloadScene();
        });
        API.AddListener("ComEvent::GAME_SOCKET_ENRERHALL", Global.goToHall);
        API.AddListener("ComEvent::GAME_SOCKET_QUITGAME", Global.goToHall);
        API.AddListener("ComEvent::GAME_SOCKET_RECONNET", () =>
        {
            BlackJackSocketHandler socket = GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>();
            if (GameTypeScript._gameType == GameTypeScript.GameType.Roulett)
                socket.rouSendPkey();
            else
                socket.baccSendPkey();
        });
    }

    /// <summary>
    /// Starts a login request; the config it ends in (UserData.configs) opens the hall.
    /// </summary>
    void login(Action request)
    {
        UserData.configs = new Hashtable();
        logining = true;
        loadingPanel.SetActive(true);
        request();
    }

    /// <summary>
    /// The Facebook sign-in's answer: its access token.
    /// </summary>
    void onFacebookLogin(string token)
    {
        login(() => WebLoginManager.instance.facebookHttpLogin(token));
    }

    public void cancelLogin(object obj)
    {
        logining = false;
        loadingPanel.SetActive(false);
    }

    void Update()
    {
        if (logining && UserData.configs.Count > 0)
        {
            logining = false;
            GameObject.Find("Socket").GetComponent<ChatDataHandler>().connectServer();
            Global.goToHall();
        }
    }
}
