/*
 * Keeps the game's socket connection, cuts incoming bytes into length-prefixed frames and queues
 * them, and hands one queued message per frame to OnReceive or to a broadcast, depending on the
 * game type. It also sends the text commands, each ending in a NUL. On connect it sends the stored
 * login line first, then starts the ping/pong watchdog and a 0.5-second time check. Together these
 * two drop the link after two missed pongs or a long pause in frames. Each drop moves on to the
 * next room server and reconnects, up to a retry limit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Cyrador.Game;
using System.Text;
using System;



public class BlackJackSocketHandler : MonoBehaviour, BGISocket
{

    /// <summary>
    /// Seconds between pings, counted down by pingpongTimer in LateUpdate from Time.deltaTime.
    /// </summary>
    public const int PINGPONGTIME = 20;
    /// <summary>
    /// reconnect gives up on the call that brings retrytimes to 3, so two reconnect attempts run
    /// before the quit path.
    /// </summary>
    public const int MAX_RETRY_TIMES = 3;

    /// <summary>
    /// msgHead is the first nine characters of a frame parsed as an int, and msgBody is the rest of
    /// the text.
    /// </summary>
    public delegate void GameDataHandler(int msgHead, string msgBody);
    public event GameDataHandler OnReceive;
    private BGSocketNew bgSocket;
    /// <summary>
    /// Raw received bytes that do not yet make a whole frame. receiveData consumes them from the
    /// front.
    /// </summary>
    List<byte> bufferData = new List<byte>();

    /// <summary>
    /// Whole frame payloads in arrival order. The head, msgData[0], is handled in place and removed
    /// only by popMsgData.
    /// </summary>
    ArrayList msgData = new ArrayList();

    /// <summary>
    /// IDLE while nothing is being handled. OnUpdate sets HANDLING before posting, and popMsgData
    /// sets it back according to what is left in the queue.
    /// </summary>
    private HandleStatus handleStatus;
    enum HandleStatus
    {
        IDLE,
        HANDLING,
    }
    /// <summary>
    /// Index into RoomData.roomServices. clearData picks it at random, and each disconnect moves it
    /// on with wrap-around.
    /// </summary>
    private int roomServiceIndex = 0;
    /// <summary>
    /// The login command built by the send-pkey methods. socketConnected sends it first on every
    /// new connection.
    /// </summary>
    private string pkeyStr;

    private BlackJackGameDataSocketHandler gameSocketDataHandler;

    private bool startSendPingPong;

    /// <summary>
    /// Singleton slot. Awake leaves later copies unregistered, and disconnect and reconnect clear
    /// it.
    /// </summary>
    public static BlackJackSocketHandler onlyone = null;
    /// <summary>
    /// Static, so the retry count carries over between instances. It is reset only in Awake, in
    /// reAwake and when reconnect gives up.
    /// </summary>
    static int retrytimes = 0;

    /// <summary>
    /// startupT is the real time at the last CheckTime, with 0 meaning no baseline yet. deltaT is
    /// recordDelta at that moment, and recordDelta is the running sum of Time.deltaTime.
    /// </summary>
    float startupT;
    float deltaT;
    float recordDelta;
    FrameDelayCall.CallTimeObj checkTime;
    float pingtime;
    bool autoLogin;

    void Awake()
    {
        // A second instance returns here and does not clear data, register or persist.
        if (BlackJackSocketHandler.onlyone != null) return;
        // Also picks a random room server before anything connects.
        clearData();
        BlackJackSocketHandler.onlyone = this;
        // The dispatcher beside this one routes the frames of OnReceive to the table.
        gameSocketDataHandler = gameObject.AddComponent<BlackJackGameDataSocketHandler>();
        // Keeps the object across scene loads, so the same connection lives on between scenes.
        DontDestroyOnLoad(this);
        retrytimes = 0;
    }
    void Start()
    {
        // Lets the player loop keep running without focus, so the socket update and the timers
        // keep advancing.
        Application.runInBackground = true;
        API.AddListener("ComEvent::GAME_SOCKET_DISCONNET", GAME_SOCKET_DISCONNET);
        API.AddListener2("ComEvent::GAME_SOCKET_SEND_MESSAGE", new Callback<object>((arg1) =>
        {
            string strPara = arg1.ToString();
            // With no socket, a new one is made and a connect to the current server starts with
            // the stored pkeyStr before the string is sent.
            if (bgSocket == null)
            {
                Debuger.LogError("bgSocket=null--**********-");
                this.renewBGSocket();
            }
            bgSocket.sendString(strPara);
        }));
    }
    void GAME_SOCKET_DISCONNET()
    {
        // disconnect marks the drop as manual, so the disconnected callback does not take the
        // in-game reconnect path.
        disconnect();

        WebLoginManager.instance.getServerXML();
    }
	
	public void testBreak(){
		// Closes the socket but leaves manualdisconnect as it is. If the disconnected callback
		// follows, it can still reconnect.
		if (bgSocket != null)
            {
                bgSocket.disconnect();
            }
	}
    public void reAwake()
    {
        // Acts only when no instance is registered. It resets retries and state, then registers
        // this one.
        if (BlackJackSocketHandler.onlyone != null) return;
        retrytimes = 0;
        disconnect();
        BlackJackSocketHandler.onlyone = this;
        DontDestroyOnLoad(this);
    }
    public void renewBGSocket()
    {

        // The old socket is released before a new one is made, so only one socket at a time calls
        // back into this handler.
        if (bgSocket != null)
        {
            bgSocket.release();
        }
        bgSocket = null;
        bgSocket = new BGSocketNew(this);
        bgSocket.socketName = "gameSocket";
        // Connects to roomServices[roomServiceIndex], which scoketDiconnected may already have
        // moved on.
        this.connectServer();
    }

    float GetDeltaDiff()
    {
        // Real time passed since the baseline, minus frame time passed. The result grows when real
        // time runs on without matching frames, as in the background. Example: 12.5s of real time
        // against 0.5s of frame deltas gives 12.
        float time = Time.realtimeSinceStartup - startupT;
        float delta = recordDelta - deltaT;
        return time - delta;
    }

    private void CheckTime()
    {
        float deltaDiff = GetDeltaDiff();
        // With no baseline yet (first check after connect or after disconnect) the gap is not
        // tested, only recorded.
        if (startupT != 0)
        {
            if (deltaDiff > 1)
            {
                // Drops the link for a gap over 10s, or over 8s when more than one message is
                // queued and the game scene exists. Example: a gap of 9 with two queued messages
                // drops, while a gap of 9 with one message only resets the baseline.
                if (deltaDiff > 10 || ((deltaDiff > 8) && (msgData.Count > 1) && (BJGameSceneManager.intance != null)))
                {
					Debuger.LogError(  "####deltaDiff:"   +deltaDiff);
					Debuger.LogError(  "______________@CheckTime 游戏进入后台时间比对0.5秒扫描检查" );
                    // Pending bytes and messages are thrown away before the break, so stale data
                    // is not replayed after reconnecting.
                    bufferData.Clear();
                    msgData.Clear();
                    testBreak();
                }
            }

        }
        // Takes a new baseline and schedules itself again in 0.5s, which keeps the check
        // repeating.
        startupT = Time.realtimeSinceStartup;
        deltaT = recordDelta;
        checkTime = FrameDelayCall.AddTime(CheckTime, 0.5f, this, true, false);

    }

    void LateUpdate()
    {
        float delta = Time.deltaTime;
        recordDelta += delta;
        if (bgSocket != null)
        {
            // Drives the socket's own per-frame work before queued messages are dispatched.
            bgSocket.onUpdate(delta);
        }
        if (startupT != 0)
        {
            float diff = GetDeltaDiff();
            // While a gap over 1s is pending and more than one message is queued, this frame skips
            // both dispatch and ping handling, which leaves CheckTime to decide whether to drop
            // them.
            if (diff > 1 && msgData.Count > 1) return;
        }

        // With count starting at 2, --count passes once, so at most one message is dispatched per
        // frame. Nothing is dispatched while OnReceive is null, even for the broadcast game types.
        int count = 2;
        while (msgData.Count != 0 && OnReceive != null && --count > 0)
        {
            postMsgData();
        }

        if (startSendPingPong)
        {
            pingtime += delta;
            // When the countdown runs out it restarts at 20s, clears pingtime and sets
            // receivePongTimer to 0, meaning a pong is awaited.
            if (pingpongTimer > 0)
            {
                pingpongTimer -= delta;
            }
            else
            {
                pingpongTimer = BlackJackSocketHandler.PINGPONGTIME;
                pingtime = 0;
                receivePongTimer = 0;
                sendPing();
            }
            // Counts a timeout once per ping, 10s after it went out without a pong. Setting
            // receivePongTimer to 1 stops a recount. A pong in handleData clears the count, so two
            // misses in a row break the link.
            if (pingtime > 10 && receivePongTimer == 0)
            {
                pingTimeoutTimes++;
                receivePongTimer = 1;

                if (BJPlayerManager.gameloadObj != null)
                    GameObject.Destroy(BJPlayerManager.gameloadObj);
                BJPlayerManager.cloneloading();

                Debuger.LogWarning("################超时未收到时间ping返回:::" + pingTimeoutTimes);

                if (pingTimeoutTimes >= 2)
                {
                    Debuger.LogWarning("################超时未收到时间ping两次:干");
                    testBreak();
                }
            }
        }
    }
    public void sendPing()
    {
        if (bgSocket == null)
        {
            return;
        }
        // The ping carries HallInfo's systime and ends in a NUL, like every other command.
        string value = "01PING" + Cyrador.Game.HallInfo.instance.systime + '\0';
        Debuger.Log("#################Send Data:" + value);
        bgSocket.sendString(value);
    }


    public float pingpongTimer = BlackJackSocketHandler.PINGPONGTIME;
    /// <summary>
    /// -1 before the first ping, so no timeout is checked. 0 while a pong is awaited, 1 once a
    /// timeout has been counted, and the systime of the pong once one arrives.
    /// </summary>
    long receivePongTimer = -1;
    void OnUpdate(float delta)
    {
        // Posts only from IDLE, so this path hands out one message at a time until popMsgData
        // runs.
        if (handleStatus == HandleStatus.IDLE && msgData.Count != 0)
        {
            handleStatus = HandleStatus.HANDLING;

            postMsgData();
        }
    }

    int pingTimeoutTimes = 0;


    public void connectServer()
    {
        this.connectToServer();
    }

    void OnDestroy()
    {
        // disconnect clears the singleton only when it points at this object.
        disconnect();
    }

    public void postMsgData()
    {
        // Needs a non-empty queue. The head stays in msgData until handleData calls popMsgData.
        handleData((byte[])msgData[0]);
    }

    public void popMsgData()
    {
        // Removal and the status update happen under a lock on msgData. On an empty queue the
        // status just becomes IDLE.
        lock (msgData)
        {
            if (msgData.Count != 0)
            {
                msgData.RemoveAt(0);
                if (msgData.Count == 0)
                {
                    handleStatus = HandleStatus.IDLE;
                }
                else
                {
                    handleStatus = HandleStatus.HANDLING;
                }
                return;
            }
        }
        handleStatus = HandleStatus.IDLE;
    }


    void BGISocket.receiveData(byte[] receiveData)
    {
        addDataToBuffer(receiveData);
		//读取头4个byte(int)长度
        while (true)
        {
            // Fewer than four bytes cannot hold the length prefix yet.
            if (bufferData.Count < 4)
            {
                break;
            }
            int length = -1;
            byte[] content = null;
            // The prefix goes through BitConverter, so it is read in the machine's byte order.
            // With little-endian bytes 05 00 00 00, the next five bytes make one message.
            byte[] len = new byte[4] { bufferData[0], bufferData[1], bufferData[2], bufferData[3] };
			//获取内容长度
            length = System.BitConverter.ToInt32(len, 0);
            // A negative length cannot be framed, so the whole buffer is thrown away instead of
            // resyncing.
            if (length < 0)
            {
                bufferData.Clear();
                break;
            }
			
			//. 如果buffer的长度不足(byte)长度则退出 不做处理
            if (length > bufferData.Count - 4)
            {
                break;
            }
            // The buffer held exactly one frame, so it is queued and the loop ends. Otherwise the
            // frame is queued and the loop looks for more in the rest of the buffer.
            if (length == bufferData.Count - 4)
            {
                content = bufferData.GetRange(4, length).ToArray();
                msgData.Add(content);
                bufferData.RemoveRange(0, length + 4);
                break;
            }
            content = bufferData.GetRange(4, length).ToArray();
            msgData.Add(content);
            bufferData.RemoveRange(0, length + 4);

        }
    }

    /// <summary>
    /// A failed connect is not handled here. No server rotation or retry starts on this path.
    /// </summary>
    void BGISocket.socketConnectFail()
    {
    }

	/// <summary>
    /// Sockets the connected.
    /// 
    /// 客户端向服务端发送自已合法的pkey,以便服务器对其进行验证。
	/// 
    /// </summary>
    void BGISocket.socketConnected()
    {
        Debuger.LogError("-------Socket Connected!"); // Connected!
		//. 签入服务器进行验证操作pkeyStr
        bgSocket.sendString(pkeyStr);
        // Turns on ping handling in LateUpdate, which continues from the current pingpongTimer
        // value.
        startSendPingPong = true;
        //开启checkTime管理切换后台时的游戏进度
        CheckTime();
    }

    /// <summary>
    /// Scoket断开连接
    /// </summary>
    void BGISocket.scoketDiconnected()
    {
		//服务器索引增加
        roomServiceIndex++;
		//如果房间服务器列表超出就设置成0
        if (RoomData.roomServices.Count <= roomServiceIndex)
        {
            // Example: with 3 servers, index 2 becomes 3 and wraps to 0, so the next connect tries
            // another server.
            roomServiceIndex = 0;
        }
        Debuger.log("Socket Fail Connect");

        Debuger.log("########################################################################");
        Debuger.log("###################### disconnect     sockethandler###############################");
        Debuger.log("########################      我们被组织切断了     #################################");
        Debuger.log("########################################################################");

        // Reconnects after an unplanned drop in game unless the player is in the bast room with
        // reconnecting stopped. In that case pings stop instead. BJGameSceneManager.intance must
        // exist here.
        if (Global.isInGame() && !manualdisconnect)
        {
            
            Debuger.Log("****************");
            if (BJGameSceneManager.intance.is_EnterBastRoom == false)
            {
                reconnect();
            }
            else
            {

                if (BJGameSceneManager.intance.is_stopReconnect == false)
                {
                    reconnect();
                }
                else
                {
                    startSendPingPong = false;
                }
            }

            Debuger.Log("断线重连----****" + BJGameSceneManager.intance.is_stopReconnect + "/" + BJGameSceneManager.intance.is_EnterBastRoom);
        }
    
        // This check is separate from the one above and does not look at manualdisconnect, so
        // baccarat and roulette call reconnect on any drop.
        if(GameTypeScript._gameType == GameTypeScript.GameType.baccarat)
        {
             Debuger.Log("百家乐断线重连——————————————————————");
            reconnect();
        }else if(GameTypeScript._gameType == GameTypeScript.GameType.Roulett){
             Debuger.Log("轮盘断线重连——————————————————————");
            reconnect();
        }
       
    }

    public void connectToServer()
    {
        // A new connection attempt counts as not manual until disconnect is called again.
        manualdisconnect = false;
        //如果房间服务器列表为空则稍后重试
        if (RoomData.roomServices.Count == 0)
        {
            // With no room servers listed yet, the same method is tried again later through
            // FrameDelayCall.
            FrameDelayCall.Add(connectToServer, 300, this, false, false);
            return;
        }
		//获取节点服务器IP地址信息
        RoomServiceInfo roomService = (RoomServiceInfo)RoomData.roomServices[roomServiceIndex];
        Debuger.Log("##########################" + roomService.ipAddress + ":" + roomService.port + "##############################################");
        bgSocket.connect(roomService.ipAddress, roomService.port);

        Debuger.Log("connect to:" + roomService.ipAddress);
    }

    private void handleData(byte[] inData)
    {
        if (inData == null)
        {
            // A null payload is treated like a pong. It resets the timeout count and is removed.
            receivePongTimer = Cyrador.Game.HallInfo.instance.systime;
            pingTimeoutTimes = 0;
            popMsgData();
            return;
        }
        string strData = Encoding.UTF8.GetString(inData);
		//收到pong返回
        if (strData != null && strData.Length >= 5 && strData.Substring(0, 5).Equals("_pong"))
        {
            receivePongTimer = Cyrador.Game.HallInfo.instance.systime;
            pingTimeoutTimes = 0;
            popMsgData();
            return;
        }

        // Nine characters or fewer cannot hold a command head plus a body, so the message is
        // dropped.
        if (strData.Length <= 9)
        {
            popMsgData();
            return;
        }
        // Example: "100200300{...}" gives head 100200300 and body "{...}". Nine digits always fit
        // in an int, so only non-digit heads fail, and those are logged and dropped.
        int msgHead = 0;
        try
        {
			//读取前9位作为命令
            msgHead = int.Parse(strData.Substring(0, 9));
        }
        catch (Exception e)
        {
            Debuger.log("read head error");
            Debuger.log(e.ToString());
            popMsgData();
            return;
        }
        //6.18号百家乐和轮盘的连接不同
        if (GameTypeScript._gameType == GameTypeScript.GameType.baccarat || GameTypeScript._gameType == GameTypeScript.GameType.Roulett)
        {
            if (BJPlayerManager.gameloadObj != null)
                GameObject.Destroy(BJPlayerManager.gameloadObj);
            // Baccarat and roulette get the frame as a broadcast Hashtable with cmd and body
            // instead of through OnReceive.
            System.Collections.Hashtable message = new System.Collections.Hashtable();
            message["cmd"] = msgHead;
            message["body"] = strData.Substring(9, strData.Length - 9);

            API.Broadcast("ComEvent::GAME_SOCKET_RECIVE_MESSAGE", message);

            popMsgData();
        }
        else if (OnReceive != null)
        {

            if (BJPlayerManager.gameloadObj != null)
                GameObject.Destroy(BJPlayerManager.gameloadObj);
            try
            {
                // Any exception from a handler is logged with a fixed text and swallowed, so the
                // message is still removed. When OnReceive is null at this point, the message
                // stays at the head of the queue.
                OnReceive(msgHead, strData.Substring(9, strData.Length - 9));
            }
            catch (Exception)
            {
                    Debuger.LogError("Argument is out of range.");
            }

            popMsgData();
        }

    }



    void addDataToBuffer(byte[] receiveData)
    {
        // Bytes are appended in order to the end of the pending buffer.
        for (int index = 0; index < receiveData.Length; index++)
        {
            bufferData.Add(receiveData[index]);
        }
    }

    /// <summary>
    /// 游戏的断线重连机制
    /// </summary>
    public void reconnect()
    {
        // Counting happens before the check, so the third call in a row, with no reset between,
        // takes the give-up branch.
        retrytimes++;
        if (retrytimes >= MAX_RETRY_TIMES)
        {

            // Giving up resets the count, clears the loading object and stops pings, then routes
            // to quit or hall by game type.
            retrytimes = 0;
            if (BJPlayerManager.gameloadObj != null)
                GameObject.Destroy(BJPlayerManager.gameloadObj);
            startSendPingPong = false;
            if (GameTypeScript._gameType == GameTypeScript.GameType.blackjack)
            {
                if (BJGameSceneManager.intance != null)
                    BJGameSceneManager.intance.cloneQuitGamedialog();
                else
                {
                    API.Broadcast("ComEvent::GAME_SOCKET_ENRERHALL");
                }
            }
			//百家乐断线重连后进入
            else if (GameTypeScript._gameType == GameTypeScript.GameType.baccarat || GameTypeScript._gameType == GameTypeScript.GameType.Roulett)
            {
                API.Broadcast("ComEvent::GAME_SOCKET_QUITGAME");
            }
            return;
        }
        RoomInfo saveRoomInfo = HallInfo.instance.currentRoomInfo;
        //在房间重连
        onlyone = null;

        // The singleton slot has just been cleared, so a later Awake or reAwake can register.
        TableInfoItem.currentIndex = -1;

        // Blackjack shows loading, resets the player manager and resends the matching login. That
        // renews the socket against the server index already moved on by the disconnect.
        if (GameTypeScript._gameType == GameTypeScript.GameType.blackjack)
        {
            if (BJPlayerManager.gameloadObj != null)
                GameObject.Destroy(BJPlayerManager.gameloadObj);
            BJPlayerManager.cloneloading();
            if (BJPlayerManager.instance != null)
                BJPlayerManager.instance.reset();
            //强转进入各种房间
            if (BJGameSceneManager.intance.is_EnterBastRoom == true)
            {
                // autoSendBastPkey also sets is_stopReconnect, so a later drop in the bast room
                // stops pings instead of reconnecting.
                autoSendBastPkey(BJGameSceneManager.intance.BastRoomidx);

            }
            else if (DownloadGameResources.GamblersDuel)
            {//博斗初始化
               
                GamblersDuelSendPkey();
            }
            else
            {
                autoSendPkey();
            }
        }//1.9百家乐独有的重连
        else if (GameTypeScript._gameType == GameTypeScript.GameType.baccarat)
        {            
            // Baccarat and roulette leave the actual reconnect to whoever listens for this event.
            API.Broadcast("ComEvent::GAME_SOCKET_RECONNET");                                                                      
        }
        else if (GameTypeScript._gameType == GameTypeScript.GameType.Roulett)
        {
            API.Broadcast("ComEvent::GAME_SOCKET_RECONNET");
        }
    }

	/// <summary>
    /// 游戏启动时重置绑定的Socket相关状态
    /// </summary>
    void clearData()
    {
        // Releases and forgets the socket, so any later send that does not check for null needs a
        // new socket first.
        if (bgSocket != null)
        {
            bgSocket.release();
        }
        bgSocket = null;

        this.bufferData.Clear();
        this.msgData.Clear();
        this.handleStatus = HandleStatus.IDLE;
        // Random.Range with int bounds excludes the upper bound. An empty server list gives 0.
        this.roomServiceIndex = UnityEngine.Random.Range(0, RoomData.roomServices.Count); ;
    }

    /// <summary>
    /// Set by disconnect and cleared by connectToServer. It stops the in-game reconnect in
    /// scoketDiconnected.
    /// </summary>
    bool manualdisconnect = false;

    /// <summary>
    /// 手动断线
    /// </summary>
    public void disconnect()
    {
        startSendPingPong = false;
        manualdisconnect = true;
        // Clearing the baseline makes CheckTime and LateUpdate skip the gap test until the next
        // CheckTime.
        startupT = 0;

        Debuger.Log("########################################################################");
        Debuger.Log("###################### dis connect     sockethandler manual#########################");
        Debuger.Log("########################################################################");
        Debuger.Log("########################################################################");
        if (bgSocket != null)
        {
            bgSocket.disconnect();
        }

        // A copy going (see Awake) leaves the kept one in place.
        if (onlyone == this)
            onlyone = null;
        
        clearData();
    }



    public void sendMassItem(int itemId)
    {
        // Commands are a two-digit group, a four-letter code, the arguments and a NUL. This sender
        // and most others need a live bgSocket.
        string command = "02MPRO" + itemId + '\0';
        Debuger.Log("Send Data:" + command);
        bgSocket.sendString(command);
    }

    public void sendUseItem(int pid, string toName)
    {
        string command = "02PROP" + pid + '|' + toName + '\0';
        Debuger.Log("Send Data:" + command);
        bgSocket.sendString(command);
    }

    /// <summary>
    /// 根据高低倍场处理 
    /// </summary>
    public void autoSendPkey()
    {
        RoomInfo roomInfo = HallInfo.instance.currentRoomInfo;
        if (roomInfo == null)
        {
            return;
        }
        this.sendPkey(roomInfo.roomid);
    }

    /// <summary>
    /// 百家乐初始化
    /// </summary>
    public void baccSendPkey()
    {
        RoomInfo roomInfo = HallInfo.instance.currentBaccRoomInfo;
        if (roomInfo == null)
        {
            return;
        }
        this.sendPkey(roomInfo.roomid);
    }

    /// <summary>
    /// 轮盘初始化
    /// </summary>
    public void rouSendPkey()
    {
        RoomInfo roomInfo = HallInfo.instance.currentRouRoomInfo;
        if (roomInfo == null)
        {
            return;
        }
        this.sendPkey(roomInfo.roomid);
    }
    public void RoteSendPkey(string roomid)
    {
        this.sendPkey(roomid);
    }
    /// <summary>
    /// 发送服务端验证pkey
    /// 用于给游戏服务器检查信息确认服务器是否允许进入
    /// </summary>
    /// <param name="roomID"></param>
    //发送连接服务器验证  pkey 大厅传来的客户端配置表
    public void sendPkey(string roomID, bool isAutoSend = false)
    {
        // The line is stored for socketConnected and sent only once the new socket connects.
        // Renewing the socket starts that connect.
        string command = "01CONN" + UserData.pkey + "|" + roomID +'\0';
        Debuger.LogError("send:" + command);
        this.pkeyStr = command;
        autoLogin = isAutoSend;
        renewBGSocket();
    }

    public void autoSendBastPkey(int roomidx)
    {
        RoomInfo roomInfo = HallInfo.instance.currentRoomInfo;
        if (roomInfo == null)
        {
            return;
        }
        if (BJGameSceneManager.intance != null)
        {
            BJGameSceneManager.intance.is_stopReconnect = true;
            BJGameSceneManager.intance.is_EnterBastRoom = true;

        }
        this.sendBastPkey(roomInfo.roomid, roomidx);
    }
    /// <summary>
    /// 博斗游戏开始发送 服务端进行验证
    /// </summary>
    public void GamblersDuelSendPkey()
    {
        RoomInfo roomInfo = HallInfo.instance.currentRoomInfo;
        if (roomInfo == null)
        {
            return;
        }
        this.sendPkey(roomInfo.roomid);
    }
    public void sendBastPkey(string roomID, int roomidx, bool isAutoSend = false)
    {
        // Same login as sendPkey with the room index added as a third field.
        string command = "01CONN" + UserData.pkey + "|" + roomID + "|" + roomidx + '\0';
        Debuger.LogError("sendBastPkey:" + command);
        this.pkeyStr = command;
        autoLogin = isAutoSend;
        renewBGSocket();
    }

    public void EnterFriendRoom(string roomid, int roomidx, int tableid, int gameid, bool isAutoSend)
    {
        // Adds room index, table id and game id to the login line. It is sent on connect like the
        // others.
        string command = "01CONN" + UserData.pkey + "|" + roomid + "|" + roomidx + "|" + tableid + "|" + gameid + '\0'; ;
        Debuger.Log("send:" + command);
        this.pkeyStr = command;
        autoLogin = isAutoSend;
        renewBGSocket();
    }

    /// <summary>
	/// 发送请求换桌
	/// </summary>
    public void sendChangeTable()
    {
        string command = "05CHTB" + '\0';
        Debuger.Log("Send Change Table:" + command);
        bgSocket.sendString(command);
    }

    /// <summary>
	/// 发送请求要求做庄
	/// </summary>
    public void sendBeBanker()
    {
        string command = "05APBS" + '\0';
        Debuger.Log("Send Be Banker:" + command);
        bgSocket.sendString(command);
    }

    /// <summary>
	/// 发送请求要求取消做庄
	/// </summary>
    public void sendCancelBeBanker()
    {
        string command = "05UNBS" + '\0';
        Debuger.Log("Send Cancel Be Banker:" + command);
        bgSocket.sendString(command);
    }

    /// <summary>
    /// 发送要求添加好友
    /// </summary>
    /// <param name="toName"></param>
    public void sendBeFriend(string toName)
    {
        string command = "02FRID" + toName + '\0';
        Debuger.Log("Send Data:" + command);
        // The command is logged even when there is no socket to send it on.
        if (bgSocket == null)
        {
            return;
        }
        bgSocket.sendString(command);
    }

    /// <summary>
    /// 发送要求删除好友
    /// </summary>
    /// <param name="toName"></param>
    public void sendDelFriend(string toName)
    {
        string command = "02DELF" + toName + '\0';
        Debuger.Log("Send Data:" + command);
        bgSocket.sendString(command);
    }

    public void sendGetCard(int pos)
    {
        string command = "05GANC" + pos + '\0';
        Debuger.Log("Send Get A Card:" + command);
        bgSocket.sendString(command);
    }
    public void sendGiveUp()
    {
        string command = "05GMOV" + '\0';
        Debuger.Log("Send Give Up:" + command);
        bgSocket.sendString(command);
    }

    public void sendStopCard()
    {
        string command = "05STOP" + '\0';
        Debuger.Log("Send Stop:" + command);
        bgSocket.sendString(command);
    }

    public void sendDouble()
    {
        string command = "05DBTM" + '\0';
        Debuger.Log("Send Double:" + command);
        bgSocket.sendString(command);
    }

    public void sendSafe()
    {
        string command = "05SAFE" + '\0';
        Debuger.Log("Send Safe:" + command);
        bgSocket.sendString(command);
    }

    public void sendSplitCard(int pos)
    {
        string command = "05PTCS" + pos + '\0'; ;
        Debuger.Log("Send Split Card:" + command);
        bgSocket.sendString(command);
    }

    public void sendBet(int coinIndex, int pos)
    {
        // coinIndex is padded to two digits. coinIndex 3 and pos 1 give "05POPC031", and coinIndex
        // 12 and pos 4 give "05POPC124", each followed by a NUL.
        string command = "05POPC" + (coinIndex > 9 ? "" + coinIndex : "0" + coinIndex) + "" + pos + '\0';
        Debuger.Log("Send Bet:" + command);
        bgSocket.sendString(command);
    }

    public void sendBetTotal(long coinTotal, int pos)
    {
        // Same code as sendBet, with the seat first and the total after a '|'.
        string command = "05POPC" + pos + "|" + coinTotal + '\0';
        Debuger.Log("Send Bet Total:" + command);
        bgSocket.sendString(command);
    }

    public void sendSitDown(int pos)
    {
        string command = "05SITD" + pos + '\0';
        Debuger.Log("Send Sit Down:" + command);
        bgSocket.sendString(command);
    }

    public void sendStandUp()
    {
        string command = "05SDUP" + '\0';
        Debuger.Log("Send Stand Up:" + command);
        bgSocket.sendString(command);
    }

	/// <summary>
	/// 发送暗示
	/// </summary>
	/// <param name="typeId">Pos未知属性标识 </param>
	/// <param name="emoID">表情的ID.</param>
    public void sendEmo(int typeId, int emoID)
    {
        //#### typeId = pos未知属性.
        string command = "05SMIL" + emoID.ToString("00") + typeId + '\0';
        // emoID is padded to two digits and typeId follows. emoID 7 and typeId 2 give "05SMIL072"
        // followed by a NUL.
        Debuger.LogError("Send Data:" + command);
        bgSocket.sendString(command);
    }

    public void sendDismiss(int pos, int type)
    {
        // Seat and type are joined with '|'.
        string command = "05KICK" + pos + "|" + type + '\0';
        Debuger.Log("Send Data:" + command);
        bgSocket.sendString(command);
    }

    public void sendBack(int seatindex)
    {
        string command = "05CMBK" + seatindex + '\0';
        Debuger.Log("Send Data:" + command);
        bgSocket.sendString(command);
    }

    public void SendBuyLottery(long chips)
    {
        string command = "05BLOT" + chips + '\0';
        Debuger.Log("Send Data:" + command);
        bgSocket.sendString(command);
    }

    public void SendMatch()
    {
        string command = "05GOON" + '\0';
        Debuger.Log("SendMatchStr:" + command);
        bgSocket.sendString(command);

    }

    public void SendExitRoom()
    {
        string command = "02LTBL" + '\0';
        Debuger.Log("Send Data:" + command);
        // Returns quietly when there is no socket, so leaving a room after a drop does not throw.
        if (bgSocket == null)
        {
            return;
        }
        //.告诉服务器消息消息
        bgSocket.sendString(command);
    }

}
