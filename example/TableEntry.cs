// Enters a table without the hall ("dotnet run --project example -- Table"), as the game does when a
// room button is clicked after a guest login: the login scene's "Socket" services, the guest login
// and the server config, then the first room.
using UnityEngine;

public class TableEntry : MonoBehaviour
{
    void Start()
    {
        GameObject socket = new GameObject("Socket");
        DontDestroyOnLoad(socket);
        socket.AddComponent<ByteSocketHanler>();
        socket.AddComponent<BlackJackSocketHandler>();
        socket.AddComponent<BJTaskServerSocketHandler>();
        socket.AddComponent<ChatDataHandler>();
        UserData.configs = new System.Collections.Hashtable();
        WebLoginManager.instance.guestHttpLogin();
    }

    void Update()
    {
        if (UserData.configs.Count == 0)
            return;
        enabled = false;
        GameTypeScript._gameType = GameTypeScript.GameType.blackjack;
        RoomData.selectRoom(0);
        Global.goToloadScene();
    }
}
