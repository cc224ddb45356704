using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Cyrador.Game;

/// <summary>
/// The chat client on "Socket". Without the task server it talks to a chat server of the config
/// (RoomData.chatServices); with it, chat goes through BJTaskServerSocketHandler, whose frames this
/// also routes to its TASKSERVER_* handlers. Frames are [int32 little-endian length][UTF-8 body],
/// a body being a 9-digit head and JSON; what the client sends ends in '\0'.
/// </summary>
public class ChatDataHandler : MonoBehaviour, BGISocket
{
    // Heads of the chat server's frames.
    public const int CHAT_MESSAGE = 201000001;   // an NChatMsg as JSON
    public const int CHAT_NOTIFY = 201000002;    // a broadcast {type, info}; 202: info "nickname|golds/"

    // Heads of the task server's frames.
    public const int TASK_LOGIN = 301000001;
    public const int TASK_ONLINE = 301000002;
    public const int TASK_MSG = 301000003;
    public const int TASK_CHAT = 301000004;
    public const int TASK_LABA_NOTIFY = 301000005;
    public const int TASK_BONUS = 301000006;
    public const int TASK_GAMECENTER = 301000007;

    /// <summary>
    /// 0 not connected, 1 logged in to the chat server, 2 chat goes through the task server.
    /// </summary>
    public int connected;

    BGSocketNew bgSocket;
    BJTaskServerSocketHandler taskSocket;
    List<byte> buffer = new List<byte>();

    /// <summary>
    /// The game last told with CHAT_CHANGE_INFO, told again after a reconnect; 0 for none.
    /// </summary>
    int gameId;

    void Start()
    {
        taskSocket = GetComponent<BJTaskServerSocketHandler>();
        taskSocket.OnReceive += routeTask;
    }

    /// <summary>
    /// Made anew by each login that opens the hall, with its config: with the task server on, logs
    /// chat in through it (sendPkey sets connected to 2); else stops the task server and connects to
    /// a chat server of the config, waiting for one.
    /// </summary>
    public void connectServer()
    {
        if (bgSocket != null)
            bgSocket.release();
        bgSocket = null;
        buffer.Clear();
        connected = 0;
        if (LoginSceneManager.IsTaskSever)
        {
            taskSocket.enabled = true;
            taskSocket.sendPkey();
            return;
        }
        if (taskSocket.enabled)
        {
            taskSocket.disconnect();
            taskSocket.enabled = false;
        }
        if (RoomData.chatServices.Count == 0)
        {
            FrameDelayCall.Add(connectServer, 60, this);
            return;
        }
        RoomServiceInfo service = (RoomServiceInfo)RoomData.chatServices[UnityEngine.Random.Range(0, RoomData.chatServices.Count)];
        bgSocket = new BGSocketNew(this);
        bgSocket.socketName = "chatSocket";
        bgSocket.connect(service.ipAddress, service.port);
    }

    void LateUpdate()
    {
        if (bgSocket != null)
            bgSocket.onUpdate(Time.deltaTime);
    }

    void OnDestroy()
    {
        if (bgSocket != null)
            bgSocket.release();
    }

    void BGISocket.socketConnected()
    {
        connected = 1;
        HallInfo.instance.isChatLogin = true;
        send("01CONN" + UserData.pkey);
        if (gameId != 0)
            CHAT_CHANGE_INFO(gameId);
    }

    void BGISocket.socketConnectFail()
    {
        reconnect();
    }

    void BGISocket.scoketDiconnected()
    {
        reconnect();
    }

    void reconnect()
    {
        connected = 0;
        HallInfo.instance.isChatLogin = false;
        FrameDelayCall.AddTime(connectServer, 3f, this);
    }

    void BGISocket.receiveData(byte[] data)
    {
        buffer.AddRange(data);
        while (buffer.Count >= 4)
        {
            int length = BitConverter.ToInt32(buffer.GetRange(0, 4).ToArray(), 0);
            if (length < 0)
            {
                buffer.Clear();
                return;
            }
            if (length > buffer.Count - 4)
                return;
            string body = Encoding.UTF8.GetString(buffer.GetRange(4, length).ToArray());
            buffer.RemoveRange(0, length + 4);
            int head;
            // A pong, or anything else without a head and a body, is passed over.
            if (body.Length > 9 && int.TryParse(body.Substring(0, 9), out head))
                handleData(head, body.Substring(9));
        }
    }

    void handleData(int head, string json)
    {
        Hashtable data = MiniJSON.jsonDecode(json) as Hashtable;
        if (data == null)
            return;
        if (head == CHAT_MESSAGE)
            receiveMessage(new NChatMsg(data));
        else if (head == CHAT_NOTIFY)
            showNotify(data);
    }

    /// <summary>
    /// A message goes to the chat panel's lists (kept for the next panel when there is none), and a
    /// public one said at the table also over its sender's seat.
    /// </summary>
    void receiveMessage(NChatMsg msg)
    {
        if (FloatChatManager.intance)
        {
            FloatChatManager.intance.pushText(msg);
        }
        else
        {
            FPanelData.pubNChatMsgList.Add(msg);
            if (msg.type == (byte)ChatMsgType.PRIVATE && msg.result != (int)ChatMsgResult.OFFLINE_RESULT)
                FPanelData.priNChatMsgList.Add(msg);
        }
        if (Global.isInGame() && msg.type == (byte)ChatMsgType.WORLD)
            ShowDialogOnSeat(msg);
    }

    /// <summary>
    /// A diamond win ("nickname|golds/") is told on the notice board like the task server's.
    /// </summary>
    void showNotify(Hashtable data)
    {
        string[] parts = Convert.ToString(data["info"]).TrimEnd('/').Split('|');
        string info = parts[0];
        if (Convert.ToInt32(data["type"]) == 202 && parts.Length > 1)
            info = LangPack.getLang("Diammond_Message", string.Empty) + parts[0] + LangPack.getLang("Diammond_Message1", string.Empty)
                + parts[1] + LangPack.getLang("Diammond_Message2", string.Empty);
        GameNotificationBoard.showBoard(info, GameNotificationBoard.MessageLevel.Normal_level);
    }

    void routeTask(int head, string body)
    {
        switch (head)
        {
            case TASK_LOGIN: taskSocket.TASKSERVER_LOGIN(body); break;
            case TASK_ONLINE: taskSocket.TASKSERVER_ONLINE(body); break;
            case TASK_MSG: taskSocket.TASKSERVER_MSG(body); break;
            case TASK_CHAT: taskSocket.TASKSERVER_CHAT(body); break;
            case TASK_LABA_NOTIFY: taskSocket.TASKSERVER_LABA_NOTIFY(body); break;
            case TASK_BONUS: taskSocket.TASKSERVER_TASK_BONUS(body); break;
            case TASK_GAMECENTER: taskSocket.TASKSERVER_TASK_GameCenter(body); break;
        }
    }

    /// <summary>
    /// Shows a message in the chat bubble over its sender's seat for 3 seconds.
    /// </summary>
    public void ShowDialogOnSeat(NChatMsg msg)
    {
        BJPlayerManager manager = BJPlayerManager.instance;
        Player player = manager == null ? null : manager.getPlayer(msg.fromname);
        if (player == null || player.pos < 0 || player.pos >= manager.seatList.Count || manager.seatList[player.pos] == null)
            return;
        GameObject seat = (GameObject)manager.seatList[player.pos];
        BJGameChatBubble bubble = seat.GetComponentInChildren<BJGameChatBubble>(true);
        if (bubble == null)
            bubble = FPanelHelper.CloneObj(seat.transform, "GamePrefab/BJGameChatBubble").GetComponent<BJGameChatBubble>();
        bubble.player = player;
        bubble.msgTxt.text = WWW.UnEscapeURL(msg.msg);
        FrameDelayCall.AddTime(() => bubble.player = null, 3f, bubble);
    }

    /// <summary>
    /// Tells the chat server the game and room the player is in (10 blackjack, 9 baccarat and
    /// roulette; room 0 for none).
    /// </summary>
    public void CHAT_CHANGE_INFO(int gameId)
    {
        this.gameId = gameId;
        RoomInfo room = gameId == 10 ? HallInfo.instance.currentRoomInfo
            : GameTypeScript._gameType == GameTypeScript.GameType.Roulett ? HallInfo.instance.currentRouRoomInfo : HallInfo.instance.currentBaccRoomInfo;
        send("02ROOM" + gameId + "|" + (room == null ? "0|0" : room.roomid + "|" + room.tableid));
    }

    public void CHAT_SEND_MESSAGE(string msg, int type)
    {
        if (connected == 2)
            taskSocket.sendWorldChat(msg);
        else
            send("02CHAT" + type + "|" + WWW.EscapeURL(msg));
    }

    public void PRIVATE_SEND_MESSAGE(int uid, string username, string nickname, string msg)
    {
        if (connected == 2)
            taskSocket.sendToChat(uid, msg);
        else
            send("02PRIV" + uid + "|" + username + "|" + WWW.EscapeURL(nickname) + "|" + WWW.EscapeURL(msg));
    }

    /// <summary>
    /// A broadcast to every player (202: a diamond win).
    /// </summary>
    public void DiamondCard_SEND_MESSAGE(string msg, int type)
    {
        if (connected == 2)
            taskSocket.sendNotify(type, msg);
        else
            send("02LABA" + type + "|" + WWW.EscapeURL(msg));
    }

    /// <summary>
    /// Sends to the chat server; nothing goes while not logged in to it.
    /// </summary>
    void send(string command)
    {
        if (connected == 1)
            bgSocket.sendString(command + (char)0);
    }
}
