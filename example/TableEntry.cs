// Enters a table without the hall ("dotnet run --project example -- Table"), as the game does when a
// room button is clicked after a guest login: the login scene's "Socket" services, the guest login
// and the server config (the chat connected with it), then the first room (or, as the hall's Lua
// buttons enter them, its bust-the-dealer room or the gamblers' duel: "-- BastTable", "-- DuelTable").
using UnityEngine;

public class TableEntry : MonoBehaviour
{
    /// <summary>"" the first room, "bast" its bust-the-dealer room (index 11), "duel" the duel room.</summary>
    public string room = "";

    void Start()
    {
        LoginSceneManager.createSocket();
        UserData.configs = new System.Collections.Hashtable();
        WebLoginManager.instance.guestHttpLogin();
    }

    void Update()
    {
        if (UserData.configs.Count == 0)
            return;
        enabled = false;
        GameObject.Find("Socket").GetComponent<ChatDataHandler>().connectServer();
        GameTypeScript._gameType = GameTypeScript.GameType.blackjack;
        RoomData.selectRoom(0);
        HallRoomManger.BastRoomHash["isBastRoom"] = room == "bast";
        HallRoomManger.BastRoomHash["roomidx"] = 11;
        DownloadGameResources.GamblersDuel = room == "duel";
        if (room == "duel")
            RoomData.EnterGamblersDuelRoom();
        Global.goToloadScene();
    }
}
