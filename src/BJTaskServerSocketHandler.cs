/*
 * Keeps one persistent socket connection to a task server. On connect it sends a login key, then
 * cuts incoming bytes into length-prefixed packets and passes one decoded message per frame to
 * OnReceive listeners, as a nine-digit head plus a body. A ping sent every second breaks the
 * connection after two pongs in a row go missing. The disconnect callback then sends the key again
 * on a fresh socket. The TASKSERVER_ methods parse JSON bodies into hall state: the online player
 * list, room counts, notices, chat and Game Center progress. sendPkey must store the key before
 * renewBGSocket connects, because socketConnected sends the stored key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Cyrador.Game;
using System.Text;




public class BJTaskServerSocketHandler : MonoBehaviour,BGISocket
{
    /// <summary>
    /// The single kept instance. Awake or reAwake sets it, and disconnect clears it only when it
    /// points at this object.
    /// </summary>
    public static BJTaskServerSocketHandler onlyone = null;

    /// <summary>
    /// renewBGSocket replaces it and clearData releases it and sets it to null.
    /// </summary>
    private BGSocketNew bgSocket;

    public delegate void GameDataHandler(int msgHead, string msgBody);
    public event GameDataHandler OnReceive;

    /// <summary>
    /// Seconds between pings; LateUpdate counts pingpongTimer down from this value.
    /// </summary>
    public const int PINGPONGTIME = 1;
    /// <summary>
    /// reconnect quits the app on the tenth call since the count was last reset.
    /// </summary>
    public const int MAX_RETRY_TIMES = 10;
    
    /// <summary>
    /// Raw bytes that have been received but not yet cut into packets.
    /// </summary>
    private List<byte> bufferData = new List<byte>();
    /// <summary>
    /// FIFO of complete packet bodies as byte[]. postMsgData reads the head and popMsgData removes
    /// it.
    /// </summary>
    private ArrayList msgData = new ArrayList();

    /// <summary>
    /// OnUpdate starts handling only while this is IDLE; popMsgData sets it back to IDLE once the
    /// queue is empty.
    /// </summary>
    private HandleStatus handleStatus;
    private enum HandleStatus
    {
        IDLE,
        HANDLING
    }
    /// <summary>
    /// Moved one step, with wraparound, on every disconnect callback, and randomised by clearData.
    /// </summary>
    private int roomServiceIndex;

    public float pingpongTimer=PINGPONGTIME;

    private string pkeyStr;

    private bool startSendPingPong = false;
    
    /// <summary>
    /// Static, so the count survives across instances and scene loads. Awake, reAwake and reconnect
    /// (on reaching the limit) reset it.
    /// </summary>
    private static int retrytimes = 0;

    /// <summary>
    /// Ping state: -1 before the first ping, 0 while a pong is awaited, 1 once a timeout has been
    /// counted for that ping, and the hall systime when a pong arrives.
    /// </summary>
    private long receivePongTimer = -1;


    /// <summary>
    /// Seconds since the last ping was sent.
    /// </summary>
    private float pingtime = 0f;
    /// <summary>
    /// Counts consecutive pings that got no pong; a pong resets it to 0.
    /// </summary>
    private int pingTimeoutTimes = 0;

    private bool disconnectManal;
    private bool manualdisconnect;

    /// <summary>
    /// Each packet is a 4-byte length read with BitConverter in the machine's byte order, followed
    /// by that many body bytes. For example, on a little-endian device, 05 00 00 00 plus 5 body
    /// bytes plus 3 further bytes gives one 5-byte packet, and the 3 bytes stay buffered until more
    /// data arrives.
    /// </summary>
    void BGISocket.receiveData(byte[] receiveData)
    {
        addDataToBuffer(receiveData);
       
        while (true)
        {
            if (this.bufferData.Count < 4)
            {
                break;
            }
            int packetLength = -1;
            byte[] packetData = null;            
            // This only peeks at the length; the prefix is removed together with the body once the
            // whole packet is present.
            byte[] tempByte = new byte[4] { this.bufferData[0], this.bufferData[1], this.bufferData[2], this.bufferData[3] };
            packetLength = BitConverter.ToInt32(tempByte, 0);
            if (packetLength < 0)
            {
                this.bufferData.Clear();
                break;
                // malformed length, drop buffered bytes
            }
            if (packetLength > this.bufferData.Count - 4)
            {
                break;
                // packet not enough
            }
            else if (packetLength == this.bufferData.Count - 4)
            {
                packetData = this.bufferData.GetRange(4, packetLength).ToArray();
                this.msgData.Add(packetData);
                this.bufferData.RemoveRange(0, packetLength + 4);
                break;
                // got a whole packet.
            }
            else
            {
                // More bytes follow this packet, so the loop goes on to the next length prefix.
                packetData = this.bufferData.GetRange(4, packetLength).ToArray();
                this.msgData.Add(packetData);
                this.bufferData.RemoveRange(0, packetLength + 4);
            }
        }
    }
    /// <summary>
    /// A failed connect does nothing here, so no retry starts from this callback.
    /// </summary>
    void BGISocket.socketConnectFail()
    {
    }


    /// <summary>
    /// The login key stored by sendPkey goes out first, and only then does the ping cycle in
    /// LateUpdate start.
    /// </summary>
    void BGISocket.socketConnected()
    {
        UnityEngine.Debug.Log("TaskSocket Connected sussces! ");
        bgSocket.sendString(pkeyStr);
        startSendPingPong = true;
    }
    
    /// <summary>
    /// Each drop moves roomServiceIndex one step, back to 0 past the last service, then builds a
    /// new socket and resends the key through autoSendPkey.
    /// </summary>
    void BGISocket.scoketDiconnected()
    {
        roomServiceIndex = roomServiceIndex+1;
        if (RoomData.roomServices.Count <= roomServiceIndex)
        {
            roomServiceIndex = 0;
        }            
        UnityEngine.Debug.Log("TaskSocket Fail Connect");
        Debuger.log("########################################################################");
        Debuger.log("###################### disconnect     sockethandler###############################");
        Debuger.log("########################      我们被组织切断了     #################################");
        Debuger.log("########################################################################");
        autoSendPkey();
    }


    void Awake()
    {
        // The component is enabled only when LoginSceneManager.IsTaskSever is true, but the
        // singleton setup below runs either way.
        this.GetComponent<BJTaskServerSocketHandler>().enabled = LoginSceneManager.IsTaskSever;
        if (onlyone != null)
        {
            // When another instance is already kept, this destroys only this component, not its
            // GameObject.
            Destroy(this);
            return;
        }
        // Starts with empty buffers, an empty queue, no socket and IDLE status.
        clearData();
        onlyone = this;
        DontDestroyOnLoad(this); //场景切换不消除自己 
        retrytimes = 0;
    }


    void Start()
    {
        // sendPkey may have connected already; else it makes the login key and connects. A second
        // instance (the scene's copy beside the kept one) connects nothing.
        if (bgSocket == null && onlyone == this)
            sendPkey();
    }

    /// <summary>
    /// Closes the current socket; the ping check calls this after two missed pongs.
    /// </summary>
    public void testBreak()
    {
        if (bgSocket != null)
        {
            bgSocket.disconnect();
        }

    }


    /// <summary>
    /// Registers this object as the kept instance again, but only when none is set, after dropping
    /// any current connection and queued data.
    /// </summary>
    public void reAwake()
    {
        if (onlyone != null)
        {
            return;
        }
        retrytimes = 0;
        this.disconnect();
        onlyone = this;
        DontDestroyOnLoad(this); //场景切换不消除自己 
    }


    /// <summary>
    /// Releases any old socket, builds a new one that reports back to this handler through
    /// BGISocket, and connects it.
    /// </summary>
    public void renewBGSocket()
    {
        if (bgSocket != null)
        {
            bgSocket.release();
        }
        bgSocket = null;
        bgSocket = new BGSocketNew(this);
        bgSocket.socketName = "TaskSocket";
        connectServer();
    }


    /// <summary>
    /// Each frame the socket processes first, then at most one queued message is delivered, then
    /// the ping timers run.
    /// </summary>
    void LateUpdate()
    {
        float deltaTime = Time.deltaTime;
        
        if (bgSocket != null)
        {
            bgSocket.onUpdate(deltaTime);
        }

        // Because index starts at 2, --index>0 holds only once, so at most one message is posted
        // per frame. Nothing is posted while OnReceive has no listener.
        int index=2;
        while (msgData.Count != 0 && OnReceive !=null && --index>0 )
        {          
            postMsgData();
        }

        // A ping goes out every PINGPONGTIME seconds and sets receivePongTimer to 0. If 0.5 s pass
        // with it still at 0, one timeout is counted and it is set to 1, so the same ping is not
        // counted twice. The second miss in a row breaks the socket.
        if (startSendPingPong)
        {
            this.pingtime += deltaTime;
            if (this.pingpongTimer > 0)
            {
                this.pingpongTimer = this.pingpongTimer - deltaTime;
            }
            else
            {
                this.pingpongTimer = PINGPONGTIME;
                this.pingtime = 0f;
                receivePongTimer = 0;
                sendPing();                
            }

            if (this.pingtime > 0.5f)
            {
                if (this.receivePongTimer == 0)
                {
                    this.pingTimeoutTimes++;
                    this.receivePongTimer = 1;
                    Debug.LogWarning("################超时未收到时间ping返回:::" + this.pingTimeoutTimes );
                    
                    if (this.pingTimeoutTimes >= 2)
                    {
                        // 干掉重连
                        Debug.Log("################超时未收到时间ping两次:干");

                        this.testBreak();
                    }
                }
            }
        }
    }



    


    /// <summary>
    /// The ping carries the hall systime and ends with a NUL character, as every outgoing command
    /// here does.
    /// </summary>
    public  void sendPing()
    {
        if (bgSocket == null)
        {
            return;
        }
        string str = "01PING" + Cyrador.Game.HallInfo.instance.systime + (char)0;
        UnityEngine.Debug.Log("#################Send Data:" + str +"="+Cyrador.Game.HallInfo.instance.systime);
        bgSocket.sendString(str);
    }




    /// <summary>
    /// Starts handling only when IDLE; popMsgData sets the status back to IDLE once the queue runs
    /// dry.
    /// </summary>
    void OnUpdate(float delta)
    {
        if (handleStatus == HandleStatus.IDLE)
        {
            if (msgData.Count != 0)
            {
                handleStatus = HandleStatus.HANDLING;
                postMsgData();
            }
        }
        
        
    }


    public void connectServer()
    {
        connectToServer();
    }
    
    /// <summary>
    /// Closing here also releases the socket and the queued data through clearData.
    /// </summary>
    void OnDestroy()
    {
        disconnect();//关闭socket的连接 
    }

    /// <summary>
    /// Hands the head of the queue to handleData without removing it, because handleData pops it.
    /// Callers must make sure msgData is not empty.
    /// </summary>
    public void postMsgData()
    {
        handleData((byte[])msgData[0]);
    }

    /// <summary>
    /// Removes the handled head. The status stays HANDLING while more messages wait, and becomes
    /// IDLE when the queue is empty.
    /// </summary>
    public void popMsgData()
    {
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
            }
            else
            {
                handleStatus = HandleStatus.IDLE;
            }
        }
    }

    /// <summary>
    /// While RoomData.roomServices is empty, the call queues itself again through FrameDelayCall
    /// with 60 and nothing connects. Otherwise a service is picked at random rather than by
    /// roomServiceIndex.
    /// </summary>
    public void connectToServer()
    {
        // Cleared so that this connection does not count as manually closed.
        manualdisconnect = false;
        if (RoomData.roomServices.Count == 0)
        {
            FrameDelayCall.Add(this.connectToServer, 60, this, false, false);
            return;
        }
        RoomServiceInfo roomserviceinfo = (RoomServiceInfo)RoomData.roomServices[NumberUtil.randomInt(0, RoomData.roomServices.Count - 1)];
        print("##########################" + roomserviceinfo.ipAddress + ":" + roomserviceinfo.port + "##############################################");
        bgSocket.connect(roomserviceinfo.ipAddress, roomserviceinfo.port);


        UnityEngine.Debug.Log("connect to:" + roomserviceinfo.ipAddress);
    }



    /// <summary>
    /// Decodes the packet as UTF-8. A body that starts with _pong only records the pong. Any other
    /// text needs more than nine characters: the first nine are the numeric head and the rest is
    /// the body, so 000001234{...} gives head 1234 and body {...}.
    /// </summary>
    private void handleData(byte[] inData)
    {

        string str = System.Text.Encoding.UTF8.GetString(inData);
        if (str != null && str.Length >=5 && str.Substring(0, 5).Equals("_pong"))
        {
            receivePongTimer = Cyrador.Game.HallInfo.instance.systime;
            pingTimeoutTimes = 0;
            popMsgData();
            return;
        }

        // Too short to hold both a head and a body, so the message is dropped.
        if (str.Length <= 9) { popMsgData(); return; }
        int head = 0;
        try
        {
            head = int.Parse(str.Substring(0, 9));
        }
        catch (Exception e)
        {
            Debuger.log("read head error");
            Debuger.log(e.ToString());
            popMsgData();
            return;
        }
        // A listener exception is logged and the message is still popped. With no listener, the
        // message stays at the head of the queue.
        if (OnReceive != null)
        {
            try
            {
                OnReceive(head, str.Substring(9, str.Length - 9));
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e);
            }
            popMsgData();
        }
    }

    /// <summary>
    /// Appends one byte at a time behind any partial packet that is still waiting.
    /// </summary>
    private void addDataToBuffer(byte[] receiveData)
    {
        for (int i = 0; i < receiveData.Length; ++i)
        {
            this.bufferData.Add(receiveData[i]);
        }
    }


    
    
    /// <summary>
    /// Counts retries in the static retrytimes; the tenth call resets the count and quits through
    /// QuitButtonScript. Earlier calls drop the connection, clear BlackJackSocketHandler.onlyone
    /// and TableInfoItem.currentIndex, load the empty scene and resend the key one second later.
    /// </summary>
    public void reconnect()
    {
        UnityEngine.Debug.Log("########################retrytimesretrytim"+retrytimes+"     #################################");
        retrytimes++;
        if (retrytimes >= MAX_RETRY_TIMES)
        {
            retrytimes = 0;
            QuitButtonScript.Quit();
        }
        else
        {
            RoomInfo ri =  HallInfo.instance.currentRoomInfo;
            disconnect();
            BlackJackSocketHandler.onlyone=null;
            TableInfoItem.currentIndex=-1;

            Application.LoadLevel("empty");
            FrameDelayCall.AddTime(autoSendPkey, 1f, this);
        }
        
    }
    

    /// <summary>
    /// Random.Range with ints excludes its upper bound, so roomServiceIndex lands between 0 and
    /// Count-1, or on 0 when the list is empty.
    /// </summary>
    private void clearData()
    {        
        if (bgSocket != null)
        {
            bgSocket.release();
        }
        bgSocket = null;
       
        bufferData.Clear();
        msgData.Clear();
        handleStatus = HandleStatus.IDLE;

        roomServiceIndex = UnityEngine.Random.Range(0, RoomData.roomServices.Count);

    }

   


    /// <summary>
    /// Stops the ping cycle and marks the close as manual before closing the socket. clearData then
    /// drops the socket and every queued byte and message.
    /// </summary>
    public void disconnect()
    {
        startSendPingPong = false;
        manualdisconnect = true;
        UnityEngine.Debug.Log("########################################################################");
        UnityEngine.Debug.Log("###################### dis connect     sockethandler manual#########################");
        UnityEngine.Debug.Log("########################################################################");
        UnityEngine.Debug.Log("########################################################################");
        if (bgSocket != null)
        {
            bgSocket.disconnect();
        }
        // A copy going (see Awake) leaves the kept one in place.
        if (onlyone == this)
            onlyone = null;

        clearData();
    }



    public void autoSendPkey()
    {
        sendPkey();
    }

    /// <summary>
    /// Sets connected to 2 on the ChatDataHandler of the Socket object and stores the 01TONN
    /// command with UserData.pkey and a closing NUL. It then opens a fresh socket, and
    /// socketConnected sends the stored command once the link is up.
    /// </summary>
    public void sendPkey()
    {
        ChatDataHandler cHandler = GameObject.Find("Socket").GetComponent<ChatDataHandler>();
        cHandler.connected = 2;

        string msg = "01TONN"+UserData.pkey + (char)0;
        UnityEngine.Debug.Log("send: 01TONN");

        pkeyStr = msg;
        renewBGSocket();
    }


  

    public  void sendToChat(int toid, string msg)
    {
        string uid = System.Convert.ToString(toid);
        // Pads the id with leading zeros to nine digits, so 1234 becomes 000001234; ids of nine or
        // more digits stay as they are.
        if (uid.Length < 9)
        {
            for ( int i = 0; i < 9 - uid.Length; i = -1, i++)
                uid = uid.Insert(0, "0");
        }
        // Private chat command: 02SCRT, the padded id, a bar, the text and a closing NUL.
        string command = "02SCRT" + uid + "|" + msg + (char)0;
        UnityEngine.Debug.Log("Send Bet Total:" + command);
        
        bgSocket.sendString(command);
    }


    public  void sendWorldChat(string msg)
    {
        // World chat sends the text right after 02WORD.
        string content = "02WORD"+msg + (char)0;
        print("Send Bet Total:" + content);
        bgSocket.sendString(content);
    }


    public void sendNotify(int type,string content) {

        // Notice command: 02LABA, then the type and the content joined by a bar.
        string notify = "02LABA" + type + "|" + content + (char)0;
        UnityEngine.Debug.Log("sendNotifyStr:" + notify);
       bgSocket.sendString(notify);
    }
   

    /// <summary>
    /// Reads result, un, nn and nGameId and handles only result 1. nn is URL-unescaped before it
    /// fills a new ChatLogin.
    /// </summary>
    public  void TASKSERVER_LOGIN(string msg)
    {
        UnityEngine.Debug.Log("解析登录="+msg);
        
        Hashtable data = MiniJSON.jsonDecode(msg) as Hashtable;
        if (data == null) return;
        int result = System.Convert.ToInt32(data["result"].ToString());
        if (result == 1)
        {
            string un = System.Convert.ToString(data["un"]);
            string nickName = WWW.UnEscapeURL(data["nn"].ToString());
            int ng = System.Convert.ToInt32(data["nGameId"].ToString());

            ChatLogin login = new ChatLogin(null);
            login.nickname = nickName;
            login.username = un;
        }
    }

    /// <summary>
    /// Decodes the body and returns on invalid JSON; nothing else is read.
    /// </summary>
    public  void TASKSERVER_TASK_BONUS(string msg)
    {
        UnityEngine.Debug.Log("解析发送任务=" + msg); 

        Hashtable data = MiniJSON.jsonDecode(msg) as Hashtable;
        if (data == null) return;
       
    }

    /// <summary>
    /// Applies one player-status change. A player who is not yet listed is added only for type 0.
    /// For a listed player who is offline, type 1 removes them. For a listed player who is online,
    /// type 2 counts them into the room at the new id, type 3 moves the count from the old id to
    /// the new one, and type 4 decrements the old room and updates the stored entry.
    /// </summary>
    public  void TASKSERVER_MSG(string msg)
    {
        UnityEngine.Debug.Log("解析有新玩家登录=" + msg); 

        Hashtable data = MiniJSON.jsonDecode(msg) as Hashtable;
        if (data == null) return;

        GameObject onlineListButton = GameObject.Find("OnlinePlayerButton");


        NChatInfo info = new NChatInfo();
        int type = System.Convert.ToInt32(data["type"]);
        int uid = System.Convert.ToInt32(data["uid"]);
        int online = System.Convert.ToInt32(data["online"]);
        string roomid = System.Convert.ToString(data["roomid"]);
        int tableid = System.Convert.ToInt32(data["tableid"]);
        string golds = System.Convert.ToString(data["golds"]);
        info.uid = uid;
        info.online = (online == 1) ? true : false;
        // An empty roomid becomes 0, so the last-character lookup below always finds a character.
        if (roomid == string.Empty) {
            roomid = "0";
        }
        info.roomid = roomid;
        info.tableid = tableid;
        string tempstr = "00" + info.tableid.ToString();
        // The room key is the last character of roomid followed by the table number padded to two
        // digits; roomid 13 with tableid 5 gives 3 and 05, so 305.
        info.id = System.Convert.ToInt32(info.roomid.Substring(info.roomid.Length - 1, 1) + tempstr.Substring(tempstr.Length - 2, 2));
        
        RoomInfo overInfo = new RoomInfo();
        if (info.uid == HallInfo.instance.player.uid)
        {
            UnityEngine.Debug.Log("########CHANGE!!!!!####:" +info.uid+"="+info.tableid+"="+info.roomidx);
        }
        // A placeholder RoomInfo is stored under the key when nothing is there yet.
        if (!RoomData.roomlistsort2.ContainsKey(info.id.ToString()))
        {          
            RoomData.roomlistsort2.Add(info.id.ToString(), overInfo);
        }

        if (HallInfo.instance.onlineListSort.ContainsKey(info.uid))
        {
            NChatInfo listed = HallInfo.instance.onlineListSort[info.uid];
            if (!info.online)
            {
                if (type == 1)
                {
                    if (onlineListButton != null)
                    {
                        onlineListButton.GetComponent<OnLinePlayerScript>().deleteOnlineItem(info.uid);
                        
                    }
                    HallInfo.instance.onlineListSort.Remove(info.uid);
                }
            }
            else
            {


                if (type == 2)
                {
                    if (RoomData.FindRoomByID(info.id.ToString()) != null)
                    {
                        RoomData.FindRoomByID(info.id.ToString()).onlineNum++;
                        listed.id = info.id;

                          // roomidx is the last digit of roomid minus one, so roomid 13 gives 2.
                          RoomData.FindRoomByID(listed.id.ToString()).roomidx = System.Convert.ToInt32(info.roomid.Substring(info.roomid.Length - 1, 1))-1;
                          RoomData.FindRoomByID(listed.id.ToString()).tableid = info.tableid;
                          RoomData.FindRoomByID(listed.id.ToString()).roomid = info.roomid;
                    }
                }
                else if (type == 3)
                {
                    // Type 3 first leaves the room at the old listed.id, then joins the room at
                    // the new id.
                    if (RoomData.FindRoomByID(listed.id.ToString()) != null)
                    {
                        RoomData.FindRoomByID(listed.id.ToString()).onlineNum--;
                    }
                    if (RoomData.FindRoomByID(info.id.ToString()) != null)
                    {
                        RoomData.FindRoomByID(info.id.ToString()).onlineNum++;
                        listed.id = info.id;
                          RoomData.FindRoomByID(listed.id.ToString()).roomidx = System.Convert.ToInt32(info.roomid.Substring(info.roomid.Length - 1, 1))-1;
                          RoomData.FindRoomByID(listed.id.ToString()).tableid = info.tableid;
                          RoomData.FindRoomByID(listed.id.ToString()).roomid = info.roomid;
                    }
                }
                else if (type == 4)
                {

                    // Type 4 decrements the old room and stores the new id and roomid. Unlike
                    // types 2 and 3, it increments nothing.
                    if (RoomData.FindRoomByID(listed.id.ToString()) != null)
                    {
                        RoomData.FindRoomByID(listed.id.ToString()).onlineNum--;
                        listed.id = info.id;
                        RoomData.FindRoomByID(listed.id.ToString()).roomid = info.roomid;
                    }
                    // Type 4 also rewrites the listed entry's uid, table, room and online flag.
                    listed.uid = uid;
                    listed.tableid = tableid;
                    listed.roomid = roomid;
                    listed.online = (online == 1) ? true : false;
                }
            }

        }
        else
        {        //加入新数据，普通玩家数据
            if (type == 0)
            {

                HallInfo.instance.onlineListSort.Add(info.uid, info);
                   
                if (onlineListButton != null)
                {
                    onlineListButton.GetComponent<OnLinePlayerScript>().AddOnlineItem(info);
                }
              
            }
        }

    }

    /// <summary>
    /// Rebuilds the online list from scratch. It clears the list, zeroes each room's onlineNumStat,
    /// adds each line and counts it into one of the first four rooms by roomtype. It then copies
    /// the counts to onlineNum and refreshes the OnlinePlayerButton list.
    /// </summary>
    public  void TASKSERVER_ONLINE(string msg)
    {
        UnityEngine.Debug.Log("解析在线列表="+msg);

        
        Hashtable data = MiniJSON.jsonDecode(msg) as Hashtable;
        if (data == null) return;
        ArrayList lines = data["lines"] as ArrayList;        
        HallInfo.instance.onlineListSort.Clear();
        for (int i = 0; i < HallInfo.instance.roomlist.Count; ++i)
        {
            HallInfo.instance.roomlist[i].onlineNumStat = 0;
        }

        for (int i = 0; i < lines.Count; i++)
        {
            Hashtable line = lines[i] as Hashtable;
            NChatInfo item = new NChatInfo();
            RoomInfo ri = new RoomInfo();
            int roomid =  System.Convert.ToInt32(line["roomtype"].ToString());
            int uid = System.Convert.ToInt32(line["uid"].ToString());
            int tableid = System.Convert.ToInt32(line["tableid"].ToString());
            int srcroomidx = System.Convert.ToInt32(line["roomidx"].ToString());
            string srcroomid = System.Convert.ToString(line["roomid"]);
            int tableidTempInt = tableid;
            string tableidTempStr = ( "00" + tableidTempInt);

            // The key is roomidx followed by the table padded to two digits, so roomidx 2 with
            // tableid 7 gives 207. The same text is the roomlistsort2 key.
            item.id = System.Convert.ToInt32(srcroomidx + tableidTempStr.Substring(tableidTempStr.Length - 2, 2));
            ri.id = srcroomidx + tableidTempStr.Substring(tableidTempStr.Length - 2, 2);
            ri.roomid = srcroomid;
            // The RoomInfo keeps roomidx zero-based, while the list item keeps the value as sent.
            ri.roomidx = srcroomidx-1;
            ri.tableid = tableidTempInt;
            item.uid = uid;
            item.roomidx = srcroomidx;
            item.tableid = tableid;
            item.roomid = srcroomid;
            HallInfo.instance.onlineListSort.Add(item.uid, item);
            if (!RoomData.roomlistsort2.ContainsKey(ri.id))
            {
                RoomData.roomlistsort2.Add(ri.id, ri);
            }


            // roomtype is one-based here. The value minus one is matched against RoomType, and any
            // other value is not counted.
            switch (roomid - 1)
            {
                case (int)GameData.DataModel.RoomInfoData.RoomType.SINGLE_ROOM:
                    HallInfo.instance.roomlist[0].onlineNumStat++;
                    break;
                case (int)GameData.DataModel.RoomInfoData.RoomType.MULTIPLE_ROOM:
                     HallInfo.instance.roomlist[1].onlineNumStat++;
                    break;
                case (int)GameData.DataModel.RoomInfoData.RoomType.STEEL_ROOM:
                    HallInfo.instance.roomlist[2].onlineNumStat++;
                    break;
                case (int)GameData.DataModel.RoomInfoData.RoomType.SOLO_ROOM:
                    HallInfo.instance.roomlist[3].onlineNumStat++;
                    break;
            }
        }

        // Counts are copied only after every line has been processed, so onlineNum changes once
        // per list.
        for (int i = 0; i < HallInfo.instance.roomlist.Count; ++i)
        {
            HallInfo.instance.roomlist[i].onlineNum = HallInfo.instance.roomlist[i].onlineNumStat;
        }


        if (GameObject.Find("OnlinePlayerButton") != null)
        {
            GameObject.Find("OnlinePlayerButton").GetComponent<OnLinePlayerScript>().processOnlineInit();
        }

    }

    /// <summary>
    /// Type 0 shows info as it arrives; type 202 builds a coloured message out of the info text.
    /// </summary>
    public  void TASKSERVER_LABA_NOTIFY(string msg)
    {
        Hashtable data = MiniJSON.jsonDecode(msg) as Hashtable;
        if (data == null) return;
        string info = data["info"].ToString();

        int type = System.Convert.ToInt32(data["type"].ToString());
        if (type == 0)
        {
            string lage = data["lage"].ToString();

            string tempLang = string.Empty;
            // zh_CN is compared as zh_TW. Both outcomes of the comparison show the info at the
            // highest level.
            if( LangPack.defaultLang == "zh_CN"){
                tempLang = "zh_TW";
            } else {
                tempLang = LangPack.defaultLang;
            }

            if (lage.Equals(tempLang))
            {
                GameNotificationBoard.showBoard(info, GameNotificationBoard.MessageLevel.Highest_level);
            }
            else
            {
                GameNotificationBoard.showBoard(info, GameNotificationBoard.MessageLevel.Highest_level);
            }
        }
        else if (type == 202)
        {
            string temp = info;
            int atname = -1;
            string uname = string.Empty;
            // info is read as name*^*golds/rest, so Ann*^*500/x gives name Ann and golds 500,
            // shown at normal level. With no slash after the marker, the Diammond_Message3 text
            // takes the place of golds, at high level. Without the marker, nothing is shown.
            if (temp.Contains ("*^*")) {
                atname = temp.IndexOf ("*^*");

                uname = temp.Substring (0, atname);
                if (temp.IndexOf ("/", atname) >= 0) {
                    int index = temp.IndexOf ("/", atname);
                    string golds = temp.Substring (atname + 3, index - atname - 3);
                    info = LangPack.getLang ("Diammond_Message", string.Empty) + "<color=#FFFF72>" + uname + "</color>" + LangPack.getLang ("Diammond_Message1", string.Empty) 
                           + "<color=#FFFF72>" + golds + "</color>" + LangPack.getLang ("Diammond_Message2", string.Empty);
                    GameNotificationBoard.showBoard(info, GameNotificationBoard.MessageLevel.Normal_level);
                } else {
                    info = LangPack.getLang ("Diammond_Message", string.Empty) + "<color=#FFFF72>" + uname + "</color>" + LangPack.getLang ("Diammond_Message1", string.Empty) 
                           + "<color=#FFFF72>" + LangPack.getLang ("Diammond_Message3", string.Empty) + "</color>";
                    GameNotificationBoard.showBoard(info, GameNotificationBoard.MessageLevel.High_level);
                }
            }
        }
       
    }

    
    
    /// <summary>
    /// The raw body goes to the FloatChatManager on Panel/NewChatPanel before parsing. In game,
    /// type 2 messages are also shown on a seat by this object's ChatDataHandler.
    /// </summary>
    public  void TASKSERVER_CHAT(string msg)
    {

        UnityEngine.Debug.Log("解析聊天=" + msg);

         Transform  chatPanel = GameObject.Find("Panel") == null ? null : GameObject.Find("Panel").transform.FindChild("NewChatPanel");
        if (chatPanel != null)
        {
            chatPanel.GetComponent<FloatChatManager>().TaskpushText(msg);
        }
               
        Hashtable data = MiniJSON.jsonDecode(msg) as Hashtable;
        if (data == null) return;
        string fname = data["fun"].ToString();
        string str = data["msg"].ToString();
        int type = System.Convert.ToInt32(data["type"].ToString());
        NChatMsg chatMsg = new NChatMsg(null);
        chatMsg.fromname = fname;
        chatMsg.msg = str;


        if (Global.isInGame()&&type == 2)
        {
            GetComponent<ChatDataHandler>().ShowDialogOnSeat(chatMsg);
        }

    }


    /// <summary>
    /// For the first count entries of task, reports num out of total as a percentage under the tid
    /// achievement; num 3 of total 4 reports 75.
    /// </summary>
    public   void TASKSERVER_TASK_GameCenter(string  msgBody)
    {
        UnityEngine.Debug.Log("msgBody="+msgBody);
        Hashtable data = MiniJSON.jsonDecode(msgBody) as Hashtable;
        if (data == null) return;
        int count = System.Convert.ToInt32(data["count"]);
        ArrayList tasks = data["task"] as ArrayList;
        for (int i = 0; i < count; i++)
        {
            Hashtable task = tasks[i] as Hashtable;
            int tid = System.Convert.ToInt32(task["tid"]);
            int state = System.Convert.ToInt32(task["state"]);
            int ctype = System.Convert.ToInt32(task["ctype"]);
            int btype = System.Convert.ToInt32(task["btype"]);
            string bonus = System.Convert.ToString(task["bonus"]);
            int rel = System.Convert.ToInt32(task["rel"]);
            int total = System.Convert.ToInt32(task["total"]);
            int num = System.Convert.ToInt32(task["num"]);
            // The division is done in double, so a total of 0 gives Infinity, or NaN when num is
            // also 0.
            ReportProgress(tid.ToString(), num * 100.0 / total);
        }
    }

	/// <summary>
	/// Turns on Game Center's completion banner, then reports only when the local user is
	/// authenticated; otherwise it just logs.
	/// </summary>
	public void ReportProgress (string achievementId, double progress)
	{
		GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
		if (Social.localUser.authenticated)
		{
			Social.ReportProgress (achievementId, progress, HandleProgressReported);
		}
		else
		{
			Debug.Log ("Failed to authenticate");
		}
	}
	
	void HandleProgressReported (bool success)
	{
		Debug.Log ("*** HandleProgressReported: success = " + success);
	}
	
	
	/// <summary>
	/// On success, loads the achievements, and HandleAchievementsLoaded logs each one.
	/// </summary>
	void HandleAuthenticated (bool success)
	{
		Debug.Log ("*** HandleAuthenticated: success = " + success);
		
		if (success)
		{
			Social.LoadAchievements (HandleAchievementsLoaded);           
		}
	}
	
	void HandleAchievementsLoaded (IAchievement[] achievements)
	{
		Debug.Log ("*** HandleAchievementsLoaded");
		
		foreach (IAchievement achievement in achievements)
		{
			Debug.Log ("*   achievement = " + achievement.ToString ());
		}
	}
	
}
