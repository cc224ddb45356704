/*
 * Runs the floating chat panel: public and private lists of chat rows, a quick-phrase picker, a
 * text input and an optional in-game overlay. Start wires the buttons, builds the phrases, selects
 * the public tab, rebuilds both lists from FPanelData, hides the panel, then appends the default
 * chats. Incoming messages enter through pushText or TaskpushText, which clone a row, fill it,
 * stack it with RefashGrid and cap each list at maxChatline with deleArangelist, keeping
 * FPanelData's lists in step with the rows. Outgoing text goes through sendMessageChat to the
 * ChatDataHandler on the object named Socket.
 */
using UnityEngine;
using System;
using DG.Tweening;
using System.Collections;
using Cyrador.Game;
using Cyrador;
using UnityEngine.UI;

public class FloatChatManager : MonoBehaviour { 
    
    public UUIEventListener  quickChatButt;//显示快捷聊天的
    public UUIEventListener  sendChatButt;//发送聊天信息按钮

    public UUIEventListener  pubChatButt;//公共聊天按扭
    public UUIEventListener  priChatButt;//私人聊天按扭
    public UUIEventListener boxImage;
    public UUIEventListener boxMainImage;

    /// <summary>
    /// True only while the private tab is selected; it decides where sendMessageChat routes text
    /// and whether clearText shows the target name again.
    /// </summary>
    public bool IsPrivateChat;//是否是私聊

    public FloatChatInput chatInput;//聊天输入框

    
    public Transform publicChatGrid;//公共聊天显示信息列表
    public Transform privateChatGrid;//私聊聊天显示信息列表
    public Transform outDisplayGrid;//游戏界面聊天信息列表

    public Transform quickChatGrid;    

    

    public int currentType=1;//当前聊天显示是(公共,私人) 1公共，2,私人

    /// <summary>
    /// Private target set by setPrivateChat; sendMessageChat refuses a private send while the
    /// username or nickname is empty or the uid is 0.
    /// </summary>
    public string toNickname;
    public int toUid;
    public string toUsername;

    /// <summary>
    /// Quick-phrase panel state, also read by the delayed hide in QuickChatAnim.
    /// </summary>
    bool isOpenQuickChat;
    /// <summary>
    /// FloatChatOutLine removes its own row from this list when it fades out, so the list can
    /// shrink between pushes.
    /// </summary>
    public ArrayList pubTextListOut = new ArrayList();//游戏界面显示的聊天信息列表
    public ArrayList publicTextList = new ArrayList();//大厅界面公共聊天显示信息列表
    public ArrayList privateTextList = new ArrayList();//大厅界面私人聊天显示信息列表
    /// <summary>
    /// deleArangelist removes the oldest row once a hall list goes past this cap.
    /// </summary>
    int maxChatline = 50;//最大数量
    float space = 10f;//聊天行之间的距离
    /// <summary>
    /// Running heights of each list; once a list's passes 240 its rows scroll upward instead of
    /// stacking down from startHight.
    /// </summary>
    float pubTotalHight, priTotalHight;

    /// <summary>
    /// Local y of the first row in a list while its running height is still at most 240.
    /// </summary>
    float startHight = 120f;

    /// <summary>
    /// Set in Awake; FloatChatOutLine reaches the overlay list through it.
    /// </summary>
    public static FloatChatManager intance = null;

    void Awake() {

        intance = this;
        
    }
    void Start() {

        boxMainImage.onClick += CloseClick;

        quickChatButt.onClick += quickButtClick;
        pubChatButt.onClick += pubButtClick;
        priChatButt.onClick += priButtClick;
        sendChatButt.onClick += OnSubmit;


        // StartData runs before startChatlist, so the public tab is active and private mode is off
        // when the rows are rebuilt. The panel is hidden only after that, and pushDefaultChat
        // comes last so its rows follow the restored history.
        StartData();
        startChatlist();

        this.gameObject.SetActive(false);

        // pushText also appends each default message to FPanelData.pubNChatMsgList, so the
        // defaults become part of the history that startChatlist reads.
        pushDefaultChat();

    }
    void StartData() {

        chatInput.ChatFont.text = string.Empty;
        chatInput.NameFont.text = string.Empty;
        CloneQuickChatButt();
        // Passing the public button selects the public tab and cancels private mode.
        pubButtClick(pubChatButt.gameObject);
    }
  
    void CloneQuickChatButt() {

        string prefabPath = "GamePrefab/quickChatButtPrefab";
        // Creates twelve buttons, labelled from the localization keys commonlanguage1 to
        // commonlanguage12 because of the i+1.
        for (int i = 0; i < 12; i++)
        {

            GameObject temp_obj = FPanelHelper.CloneObj(quickChatGrid, prefabPath);

            temp_obj.GetComponent<FloatChatQuickMsg>().infoTxt.text = Localization.instance.Get("commonlanguage" + (i+1) );  
        }

        quickChatGrid.GetComponent<UpdateGrid_WidthOrHight>().refashGrid(0);
    }

    void quickButtClick(GameObject obj)
    {

        if (!isOpenQuickChat)
        {
            isOpenQuickChat = true;
            QuickChatAnim(true);

        }
        else
        {
            isOpenQuickChat = false;
            QuickChatAnim(false);
          
        }

    }
    //快捷消息的动画    
    void QuickChatAnim(bool isShow) {

        // Only y differs between the two positions. Both tweens run 0.3, and the hide waits the
        // same 0.3 before deactivating, so the panel leaves view first.
        Vector2 hidePos = new Vector2(325, -660f);
        Vector2 showPos = new Vector2(325, -187f);

        RectTransform gridRect=null;
      
        gridRect = quickChatGrid.parent.GetComponent<RectTransform>();
        
        if (isShow)
        {
            // Activated before the tween so the move can be seen.
            quickChatGrid.parent.gameObject.SetActive(true);
            BGTools.MoveYPanel(gridRect, hidePos, showPos, 0.3f);
        }
        else
        {
            BGTools.MoveYPanel(gridRect, showPos, hidePos, 0.3f);
            FrameDelayCall.AddTime(delegate() {
                 // Reopened meanwhile: stays shown.
                 if (!isOpenQuickChat)
                     quickChatGrid.parent.gameObject.SetActive(false);
            }, 0.3f);
        }
    
    }

    void pubButtClick(GameObject obj)
    {

        // The selected tab gets a white image and black text; the other tab gets the dimmed
        // colors.
        obj.GetComponent<Image>().color = new Color(1, 1, 1);
        obj.transform.FindChild("Text").GetComponent<Text>().color = Color.black;

        priChatButt.GetComponent<Image>().color = new Color(0, 1, 1); 
        priChatButt.transform.FindChild("Text").GetComponent<Text>().color = Color.gray;
        
        publicChatGrid.parent.gameObject.SetActive(true);
        privateChatGrid.parent.gameObject.SetActive(false);

        // Private mode is cancelled before clearText so that clearText does not show the target
        // name again.
        OnCancelPrivate();
        clearText();


    }
    void priButtClick(GameObject obj)
    {
        obj.GetComponent<Image>().color = new Color(1, 1, 1);
        obj.transform.FindChild("Text").GetComponent<Text>().color = Color.black;

        pubChatButt.GetComponent<Image>().color = new Color(0, 1, 1); 
        pubChatButt.transform.FindChild("Text").GetComponent<Text>().color = Color.gray;
        
        publicChatGrid.parent.gameObject.SetActive(false);
        privateChatGrid.parent.gameObject.SetActive(true);

        // The name is shown here and again by clearText, because IsPrivateChat is already true
        // when clearText runs.
        chatInput.showPlayName();

        IsPrivateChat = true;

        clearText();

    }
    void CloseClick(GameObject obj)
    {
        // Quick chat is hidden at once and its flag reset, so the next toggle opens it. The panel
        // then slides to y 540 over 0.5 and is deactivated when the tween completes;
        // setPrivateChat treats that positive y as closed.
        SoundsManager.Tap();
        quickChatGrid.parent.gameObject.SetActive(false);
        isOpenQuickChat =false;
        boxMainImage.gameObject.SetActive(false);
        transform.DOLocalMoveY(540, 0.5f).OnComplete(() =>
        {

            this.gameObject.SetActive(false);
        });

    }

    void OnSubmit(GameObject obj)
    {
        // Text that is empty or only the single character | is ignored.
        if (chatInput.ChatFont.text == string.Empty || chatInput.ChatFont.text == "|" ) return;

        string chatmsg = chatInput.ChatFont.text + string.Empty;

        // Removes every trailing | character, e.g. "hi||" becomes "hi".
        chatmsg = chatmsg.TrimEnd("|".ToCharArray());
        sendMessageChat(chatmsg);
    }

    /// <summary>
    /// Sends the phrase as it is, through the current public or private route, and closes the
    /// picker.
    /// </summary>
    public void setQuickChat(string msgline) {
        isOpenQuickChat = false;
        QuickChatAnim(false);

        chatInput.ChatFont.text = string.Empty;
        sendMessageChat(msgline);
       

    }
    void clearText() {

        chatInput.ChatFont.text = string.Empty;

        if (IsPrivateChat)
        {

            chatInput.showPlayName();
        }
    }

    /// <summary>
    ///  发送聊天信息
    /// </summary>
    /// <param name="chatmsg"></param>
    public void sendMessageChat(string chatmsg) {

        // Queued before the checks below, so the input is cleared even when the send is refused.
        FrameDelayCall.Add(clearText,1,this);

        
        if (IsPrivateChat)
        {
            // setPrivateChat stores username + string.Empty, so a null name arrives here as an
            // empty string and is caught by IsNullOrEmpty.
            if (string.IsNullOrEmpty(this.toUsername) || string.IsNullOrEmpty(toNickname) || toUid == 0)
            {
                GameIPHONEMessageShowBoard.showBoard(Localization.instance.Get("privateTip"));
                return;
            }
           
            GameObject.Find("Socket").GetComponent<ChatDataHandler>().PRIVATE_SEND_MESSAGE(toUid,toUsername, toNickname, chatmsg);
        }
        else
        {

            // Both branches send the WORLD type; being in game only adds the joke-room filter.
            if (Global.isInGame())
            {
                //如果是笑话，有关别的流程就屏蔽掉（产品要求）2015/09/02需求变化
                if (HallInfo.instance.player.state == (int)Cyrador.PlayerState.JOKEROOM && chatmsg.IndexOf("H") == 0)
                {
                    // In the joke room a public message starting with "H" then a digit 1 to 9,
                    // e.g. "H3", is not sent; "H0", "Hx" or a bare "H" is.
                    string post = chatmsg.Length > 1 ? chatmsg.Substring(1, 1) : string.Empty;
                    int intpost = 0;
                    try
                    {
                        // A non-digit such as x makes int.Parse throw, and the catch turns it into
                        // 0, so the message is sent.
                        intpost = int.Parse(post);

                    }
                    catch (System.Exception)
                    {
                        
                        intpost = 0;
                    }


                    if (intpost != 0)
                    {
                        return; }
                }
                GameObject.Find("Socket").GetComponent<ChatDataHandler>().CHAT_SEND_MESSAGE(chatmsg, (int)ChatMsgType.WORLD);//公共聊天类型是1

            }else
            GameObject.Find("Socket").GetComponent<ChatDataHandler>().CHAT_SEND_MESSAGE(chatmsg, (int)ChatMsgType.WORLD);

        }
    }
    /// <summary>
    /// 获取私聊对象
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="username"></param>
    /// <param name="nickname"></param>
    public void setPrivateChat(int uid, string username = null, string nickname = null) {



        // A positive local y, as CloseClick leaves it, means the panel is closed. The panel is
        // then sized to the root, the mask and panel are shown, and it slides to y 0 over 0.5; an
        // open panel is only switched to the private tab.
        if (this.transform.localPosition.y > 0)
        {

          
            float wid=UGUI_RootHelper.intance.mRootWidth;
            float hi = UGUI_RootHelper.intance.mRootHight;
            this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(wid, hi);
            boxMainImage.gameObject.SetActive(true);
            this.gameObject.SetActive(true);
            transform.DOLocalMoveY(0, 0.5f);
        }
        // priButtClick runs before the target fields change, so its clearText still sees the
        // previous target.
        priButtClick(priChatButt.gameObject);
        this.toUid = uid;
        this.toUsername = username+string.Empty;
        this.toNickname = nickname + string.Empty;
        chatInput.PrivateChat(toNickname);

    }
    void OnCancelPrivate() {

        IsPrivateChat = false;
        chatInput.hadePlayName();

    }
    void startChatlist() {

        // These are the shared lists held in FPanelData, so trimming them here also shortens the
        // stored history.
        ArrayList pubMsglist = FPanelData.pubNChatMsgList;
        ArrayList priMsglist = FPanelData.priNChatMsgList;

        if (pubMsglist.Count > maxChatline)
        {

            // Leaves the last maxChatline entries, e.g. 80 down to 50.
            pubMsglist.RemoveRange(0, pubMsglist.Count - maxChatline);
        }
        if (priMsglist.Count > maxChatline)
        {

            priMsglist.RemoveRange(0, priMsglist.Count - maxChatline);
        }

        // Each row's setText runs before it is placed, so lineHeight is known; StartRefashGrid
        // then moves the grid without a tween.
        for (int i = 0; i < pubMsglist.Count; i++)
        {

            string prefabPath = "GamePrefab/chatlinePrefab";

            NChatMsg body = (NChatMsg)pubMsglist[i];
            //添加单个聊天对象
            GameObject temp_obj = FPanelHelper.CloneObj(publicChatGrid, prefabPath);
            FloatChatLine line = temp_obj.GetComponent<FloatChatLine>();
            line.setText(body);
            publicTextList.Add(temp_obj);

            StartRefashGrid(publicTextList, publicChatGrid, temp_obj);
        }
        for (int i = 0; i < priMsglist.Count; i++)
        {

            string prefabPath = "GamePrefab/chatlinePrefab";

            NChatMsg body = (NChatMsg)priMsglist[i];
            //添加单个聊天对象
            GameObject temp_obj = FPanelHelper.CloneObj(privateChatGrid, prefabPath);
            FloatChatLine line = temp_obj.GetComponent<FloatChatLine>();
            line.setText(body);
            privateTextList.Add(temp_obj);

            StartRefashGrid(privateTextList, privateChatGrid, temp_obj);
        }
       
    }

    /// <summary>
    /// 重新排列
    /// </summary>
    /// <param name="list"></param>
    /// <param name="grid"></param>
    void RefashGrid(ArrayList list, Transform grid, GameObject obj) {

        if (list.Count <= 0)
        {
            return;
        }

      
        RectTransform rect = grid.GetComponent<RectTransform>();
        FloatChatLine tempLine = obj.GetComponent<FloatChatLine>();

        // The scroll's name chooses the running total: PublicChatScroll is public, and any other
        // name counts as private.
        string gridtype = grid.transform.parent.name;
        if (gridtype.Equals("PublicChatScroll"))
        {
            pubTotalHight += tempLine.lineHeight + space;

        }
        else
        {
            priTotalHight += tempLine.lineHeight + space;
        }
        // Each row adds its height plus space to the grid height, e.g. lineHeight 30 gives addNum
        // 40.
        float addNum =tempLine.lineHeight+space;

        rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y + addNum);


       
        //整体向上弹起
        if ((gridtype.Equals("PublicChatScroll") ? pubTotalHight : priTotalHight) > 240)
        {

            // Past 240, the oldest row moves up by addNum/2, and every later row, including the
            // new one, is stacked again lineHeight+space below the row above it. With addNum 40
            // the top row rises 20 and the grid tweens up another 20 over 0.1.
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)//是第一个
                {
                    Vector3 pos = ((GameObject)list[i]).transform.localPosition;
                    ((GameObject)list[i]).transform.localPosition = new Vector3(0, pos.y + addNum/2, 0);
                }
                else
                {
                    FloatChatLine aboveLine = ((GameObject)list[i - 1]).GetComponent<FloatChatLine>();
                    float aboveY = ((GameObject)list[i - 1]).transform.localPosition.y;

                    ((GameObject)list[i]).transform.localPosition = new Vector3(0, aboveY - (aboveLine.lineHeight + space), 0);

                }


            }

            float passPosy = grid.localPosition.y + addNum/2;
            grid.transform.DOLocalMoveY(passPosy,0.1f);
        }
        else
        {
            // At 240 or less only the new row moves. The first row sits at startHight, and each
            // later row goes under its predecessor, e.g. 120 with a 30-high row above gives 120 -
            // 40 = 80.
            if (list.Count == 1)
            {

                //检测相对位置
               
                obj.transform.localPosition = new Vector3(0, startHight, 0);

            }
            else if (list.Count > 1)
            {
                FloatChatLine aboveLine = ((GameObject)list[list.Count - 2]).GetComponent<FloatChatLine>();
                float aboveY = ((GameObject)list[list.Count - 2]).transform.localPosition.y;

                obj.transform.localPosition = new Vector3(0, aboveY - (aboveLine.lineHeight + space), 0);




            }
        }

        // Trims the oldest row if the list has just gone past maxChatline.
        deleArangelist(grid, list);
    }

    /// <summary>
    /// Same layout as RefashGrid for the restore pass, but the grid jumps instead of tweening and
    /// nothing is trimmed, since startChatlist already cut the source lists.
    /// </summary>
    void StartRefashGrid(ArrayList list, Transform grid, GameObject obj)
    {

        if (list.Count <= 0)
        {
            return;
        }


        RectTransform rect = grid.GetComponent<RectTransform>();
        FloatChatLine tempLine = obj.GetComponent<FloatChatLine>();

        string gridtype = grid.transform.parent.name;
        if (gridtype.Equals("PublicChatScroll"))
        {
            pubTotalHight += tempLine.lineHeight + space;

        }
        else
        {
            priTotalHight += tempLine.lineHeight + space;
        }
        float addNum = tempLine.lineHeight + space;

        rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y + addNum);



        //整体向上弹起
        if ((gridtype.Equals("PublicChatScroll") ? pubTotalHight : priTotalHight) > 240)
        {

            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)//是第一个
                {
                    Vector3 pos = ((GameObject)list[i]).transform.localPosition;
                    ((GameObject)list[i]).transform.localPosition = new Vector3(0, pos.y + addNum / 2, 0);
                }
                else
                {
                    FloatChatLine aboveLine = ((GameObject)list[i - 1]).GetComponent<FloatChatLine>();
                    float aboveY = ((GameObject)list[i - 1]).transform.localPosition.y;

                    ((GameObject)list[i]).transform.localPosition = new Vector3(0, aboveY - (aboveLine.lineHeight + space), 0);

                }
            }

            float passPosy = grid.localPosition.y + addNum / 2;
            grid.transform.localPosition = new Vector3(0, passPosy,0);
        }
        else
        {
            if (list.Count == 1)
            {

                //检测相对位置

                obj.transform.localPosition = new Vector3(0, startHight, 0);

            }
            else if (list.Count > 1)
            {
                FloatChatLine aboveLine = ((GameObject)list[list.Count - 2]).GetComponent<FloatChatLine>();
                float aboveY = ((GameObject)list[list.Count - 2]).transform.localPosition.y;

                obj.transform.localPosition = new Vector3(0, aboveY - (aboveLine.lineHeight + space), 0);

            }
        }
    }

    /// <summary>
    /// 放入默认的聊天信息
    /// </summary>
    public void pushDefaultChat() {

       
        ArrayList chatList = new ArrayList();

        // Any language other than en_US uses the zh_TW defaults.
        if (Localization.instance.currentLanguage== "en_US")
        {
            chatList = HallInfo.instance.default_chat["en_US"] as ArrayList;
        }
        else
        {
            chatList = HallInfo.instance.default_chat["zh_TW"] as ArrayList;
        }


        for (int i = 0; i < chatList.Count; i++)
        {
            Hashtable chatht = chatList[i] as Hashtable;

            // Defaults are world messages, so setText gives them the sender-nickname prefix, or
            // the system prefix when uid is 0.
            NChatMsg chatMsg = new NChatMsg(null);
            chatMsg.type =(byte) ChatMsgType.WORLD;
            chatMsg.fromid = int.Parse(chatht["uid"].ToString());
            chatMsg.fromname = chatht["username"].ToString();
            chatMsg.fromnick = chatht["nickname"].ToString();
            chatMsg.msg = chatht["msg"].ToString();


            pushText(chatMsg);
        
        }
    }
    /// <summary>
    /// 传递聊天信息
    /// </summary>
    /// <param name="body"></param>
    public void pushText(NChatMsg body)
    {


        Player fplayer = null;

       
        if (body.type == 3)
        {

            fplayer = BJPlayerManager.GetInstance().getPlayer(body.fromname);
        }

        string prefabPath = "GamePrefab/chatlinePrefab";

            //添加聊天对象到显示框

                GameObject temp_obj = FPanelHelper.CloneObj(publicChatGrid, prefabPath);

                // Every message, private ones included, gets a public row and an entry in
                // FPanelData's public list.
                FloatChatLine line = temp_obj.GetComponent<FloatChatLine>();
               
                line.setText(body);
                publicTextList.Add(temp_obj);


                FPanelData.pubNChatMsgList.Add(body);

                RefashGrid(publicTextList, publicChatGrid, temp_obj);


            //添加到私人聊天信息显示框   
            if (body.type == (byte)ChatMsgType.PRIVATE && body.result != (int)ChatMsgResult.OFFLINE_RESULT)
            {

                // Private messages other than the offline result also get a private row and a
                // private entry.
                GameObject temp_objs = FPanelHelper.CloneObj(privateChatGrid, prefabPath);

                FloatChatLine priLine = temp_objs.GetComponent<FloatChatLine>();

                priLine.setText(body);

                privateTextList.Add(temp_objs);

                FPanelData.priNChatMsgList.Add(body);

                RefashGrid(privateTextList, privateChatGrid, temp_objs);

            }

          Color col;
            // System, guild and loudspeaker rows share one color and private rows use another. Any
            // other type is white unless the player sent it, in which case it takes the private
            // color.
            if (body.type==(byte)ChatMsgType.SYSTEM||body.type==(byte)ChatMsgType.GUILD||body.type==(byte)ChatMsgType.LOUDSPEAKER)
            {
                col = NGUIMath.HexToColor(0x9ede00FF);

            }
            else if (body.type==(byte)ChatMsgType.PRIVATE)
            {
                col = NGUIMath.HexToColor(0xebebebff);

            }
            else {
                col = NGUIMath.HexToColor(0xffffffff);
                if (body.fromid == HallInfo.instance.player.uid)
                {
                    col = NGUIMath.HexToColor(0xebebebff);
                }
              
               
            }


       
        
           // The color is set only on the public row; the private row keeps the prefab's color.
           temp_obj.GetComponent<FloatChatLine>().SetColor(col);
           // Without an overlay grid nothing is mirrored to the game screen.
           if (outDisplayGrid!=null)
           {
           
               pushTextOut(body);//游戏界面
           }

            
           // deleArangelist removes at most one row per call, so these calls change nothing when
           // RefashGrid has already trimmed.
           deleArangelist(publicChatGrid, publicTextList);
           deleArangelist(privateChatGrid, privateTextList);
    }

    public void TaskpushText(string msg)
    {


        Hashtable hash = MiniJSON.jsonDecode(msg) as Hashtable;
        if (hash == null)
        {
            return;
        }

        int type = Convert.ToInt32(hash["type"].ToString());
        string fromname = hash["fun"].ToString();
        // Convert.ToInt32 on the raw object turns a missing fuid into 0.
        int fid = Convert.ToInt32(hash["fuid"]);
        Player fplayer = null;

        Color col=NGUIMath.HexToColor(0xffffffff);

        // Only result 1 changes the color; any other result value leaves white, and the
        // own-message check runs only when result is absent.
        if (hash.ContainsKey("result"))
        {

            int result = Convert.ToInt32(hash["result"].ToString());
           
            if (result == 1)
            {
                col = NGUIMath.HexToColor(0xebebebff);
                fplayer = BJPlayerManager.GetInstance().getPlayer(fromname);

            }
        }
        else
        {


            col = NGUIMath.HexToColor(0xffffffff);
            if (fid == HallInfo.instance.player.uid)
            {
                col = NGUIMath.HexToColor(0xebebebff);
            }
        }

        GameObject temp_obj = FPanelHelper.CloneObj(publicChatGrid, "GamePrefab/chatlinePrefab");

                FloatChatLine line = temp_obj.GetComponent<FloatChatLine>();

                // Unlike pushText, the row is added to publicTextList without RefashGrid, without
                // an FPanelData entry and without trimming.
                line.TaskSetText(msg);
                publicTextList.Add(temp_obj);

                
           temp_obj.GetComponent<FloatChatLine>().SetColor(col);
           if (outDisplayGrid != null)
           {

               TaskpushTextOut(msg);//游戏界面
           }
    }
    /// <summary>
    /// 游戏界面的聊天信息
    /// </summary>
    /// <param name="body"></param>
    private void pushTextOut(NChatMsg body)
    {
        GameObject temp_obj = FPanelHelper.CloneObj(outDisplayGrid, "GamePrefab/outChatlinePrefab");

        FloatChatOutLine line = temp_obj.GetComponent<FloatChatOutLine>();
       
        line.setText(body);
        pubTextListOut.Add(temp_obj);

        // Each overlay row starts at y -120 and tweens upward over 0.5 by the new row's lineHight.
        temp_obj.transform.localPosition = new Vector3(0, -120, 0);

        // With one row it rises alone. With two, both rise by the new row's height, e.g. 55, which
        // lifts the older row above it. Beyond two, the oldest is destroyed and removed first,
        // leaving two.
        if (pubTextListOut.Count == 1)
        {
            float posy = temp_obj.transform.localPosition.y;
            temp_obj.transform.DOLocalMoveY(posy + line.lineHight, 0.5f);
        }
        else if (pubTextListOut.Count == 2)
        {
            ArrayList list = pubTextListOut;
            for (int i = 0; i < list.Count; i++)
            {
                float posy = ((GameObject)list[i]).transform.localPosition.y;

                ((GameObject)list[i]).transform.DOLocalMoveY(posy + line.lineHight, 0.5f);
            }
        }
        else if (pubTextListOut.Count > 2)
        {
            ArrayList list = pubTextListOut;
            Destroy(((GameObject)list[0]).gameObject);
            list.RemoveAt(0);
            for (int i = 0; i < list.Count; i++)
            {
                float posy = ((GameObject)list[i]).transform.localPosition.y;

                ((GameObject)list[i]).transform.DOLocalMoveY(posy + line.lineHight, 0.5f);
            }
        }


    }
    /// <summary>
    /// 游戏界面的聊天信息
    /// </summary>
    /// <param name="msg"></param>
    private void TaskpushTextOut(string msg)
    {
        // Task-mode overlay rows use the hall row prefab, which has no fade timer, and are added
        // to pubTextListOut without positioning.
        GameObject temp_obj = FPanelHelper.CloneObj(outDisplayGrid, "GamePrefab/chatlinePrefab");

        FloatChatLine line = temp_obj.GetComponent<FloatChatLine>();

        line.TaskSetText( msg );
        pubTextListOut.Add(temp_obj);
        line.SetColor(NGUIMath.HexToColor(0xffffffff));


    }

    void deleArangelist(Transform grid, ArrayList list)
    {
        // Removes one row per call. With 51 rows and an oldest row 30 high, height is 40: every
        // remaining row rises 20, the running total drops 40 and the grid shrinks 40.
        if (list.Count > maxChatline)
        {

            string ltype = grid.transform.parent.name;

            RectTransform gridrect = grid.GetComponent<RectTransform>();
            float height = ((GameObject)list[0]).GetComponent<FloatChatLine>().lineHeight + space;
            Destroy(((GameObject)list[0]).gameObject);
            list.RemoveAt(0);

            if (ltype.Equals("PublicChatScroll"))
            {
                // Index 0 of the stored list must be the message of the row just removed; this
                // holds while rows and stored messages are appended together.
                FPanelData.pubNChatMsgList.RemoveAt(0);
            }
            else
            {
                FPanelData.priNChatMsgList.RemoveAt(0);
            }
            for (int j = 0; j < list.Count; j++)//重新排列
            {
                Vector3 pos = ((GameObject)list[j]).transform.localPosition;
                ((GameObject)list[j]).transform.localPosition = new Vector3(0, pos.y + height / 2, 0);

            }
            if (ltype.Equals("PublicChatScroll"))
            {
                pubTotalHight -= height;
            }
            else
            {
                priTotalHight -= height;
            }

            gridrect.sizeDelta = new Vector2(gridrect.sizeDelta.x, gridrect.sizeDelta.y - height);
        }

    }
}
