/*
 * Renders one row of the chat lists. It turns a chat message, either an NChatMsg or a JSON string,
 * into a color-marked label with a sender or direction prefix, and stores the label's preferred
 * height in lineHeight for FloatChatManager to stack rows with. setText and TaskSetText each keep
 * what they were given, so a later click can open the other party's user-info panel. OnClick reads
 * msg when LoginSceneManager.IsTaskSever is false and the stored JSON text when it is true, so the
 * setter used must match that mode.
 */
using UnityEngine;
using System;
using System.Collections;
using Cyrador.Game;
using System.Text.RegularExpressions;
using Cyrador;
using UnityEngine.UI;

public class FloatChatLine :  MonoBehaviour {

    /// <summary>
    /// Only meaningful after setText or TaskSetText, which refresh it through countHeight; the
    /// manager reads it right after filling the row to place the row and grow the grid.
    /// </summary>
    public float lineHeight;//行的高度
    NChatMsg msg;
    public Text textLabel;
    public byte type;

    public Button clickButt;

    /// <summary>
    /// Raw JSON kept by TaskSetText and decoded again by OnClick in task-server mode.
    /// </summary>
    string ChatMesg=string.Empty;
    void Awake() {
        
    }
  
	void Start () {


        // OnClick ignores its argument, so null is passed.
        clickButt.onClick.AddListener(delegate() {

            OnClick(null);
        }  );
       
	}

    /// <summary>
    /// 设置聊天消息
    /// </summary>
    /// <param name="body"></param>
    public void setText(NChatMsg body) {
     
        msg = body;
        string prefix = "";
        // Removes every <...> tag from the message body; the prefix and the notices keep their markup.
        string words = Regex.Replace(WWW.UnEscapeURL(body.msg), "<\\/*[^<>]*>", string.Empty);

            // The offline and muted results replace the whole body with a notice and set fromid to
            // 0; the prefix rules in the else block never run for them, so these rows have no
            // prefix.
            if (body.result == (int)ChatMsgResult.OFFLINE_RESULT)//不在线
            {

                body.fromid = 0;

                words = "<color=#9EDE00>" + LangPack.getLang("chatOffline", "對方当前不在線，請稍後聯繫") + "</color>";


            }
            else if (body.result == 2)//被禁言
            {
                body.fromid = 0;


                words = "<color=#9EDE00>" + LangPack.getLang("chatPunish", "您已經被禁言，請稍後再試") + "</color>";

            }
            else
            {
                // A private message with result 5 also fails the private test below and drops into
                // the later checks, so it keeps only this marker unless fromid is 0, where the
                // system prefix replaces it.
                if (body.type==(byte)ChatMsgType.PRIVATE&&body.result == 5) {

                    prefix = "<color=#9EDE00>" + LangPack.getLang("chatOfflineSign"," [離線信息] ") + "</color>" + prefix;

                }

                if (body.type==(byte)ChatMsgType.PRIVATE&&body.result!=5) {

                    // When the player is neither the recipient nor the sender, the prefix stays
                    // empty.
                    if (body.toid == HallInfo.instance.player .uid )
                    {

                        prefix = string.Format(LangPack.getLang("chat_toyou2", "<color=#ACA044>{0}</color><color=#ACA015>對你</color>說:"), WWW.UnEscapeURL(body.fromnick));
                    }
                    else if (body.fromid == HallInfo.instance.player.uid)
                    {

                        prefix = string.Format(LangPack.getLang("chat_tosome2", "<color=#ACA015>你對</color><color=#ACA044>{0}</color>說:"), WWW.UnEscapeURL(body.tonick));
                        Debug.Log("2");
                    }

                } else if (body.type == (byte)ChatMsgType.SYSTEM || body.fromid == 0) {//是系统消息

                    prefix = LangPack.getLang("chat_system2", "<color=#9EDE00>系統:</color>");

               }else if (body.type == (byte)ChatMsgType.WORLD)
                {
                    
                    prefix = "<color=#7373C0>" +WWW.UnEscapeURL(body.fromnick)+ " : </color>";
                   

                }
            }

        textLabel.text = prefix + words;
        countHeight();
    }
    /// <summary>
    /// 直播间的聊天消息格式
    /// </summary>
    /// <param name="str"></param>
    public void TaskSetText(string str)
    {
        Debug.Log(str);
        ChatMesg = str;
        // If the text is not a JSON object, the label keeps its old text while ChatMesg already
        // holds the new string. A missing key makes the Hashtable indexer return null, so ToString
        // throws; a non-numeric fuid, type or tuid makes Convert.ToInt32 throw.
        Hashtable hash = MiniJSON.jsonDecode(str) as Hashtable;
        if (hash==null)
        {
            return;
        }
     
       string nickname=WWW.UnEscapeURL(hash["fnn"].ToString());//发送消息的昵称
       string words = hash["msg"].ToString();
       // The sender-nickname prefix is the default; only type 1 with the player on one side
       // replaces it.
       var prefix = "<color=#7373C0>" + nickname + " : </color>";
       int fuid= Convert.ToInt32(hash["fuid"].ToString());//发送者的ID
       int type = Convert.ToInt32(hash["type"].ToString());//聊天类型
        // Unlike setText, msg is not URL-unescaped before the tags are stripped.
        string shownText = Regex.Replace(words, "<\\/*[^<>]*>", string.Empty);
        // Type 0 keeps the sender prefix but swaps the body for the offline notice.
        if (type == 0)//对方当前不在线
        {

            fuid = 0;
          
            shownText = "<color=#9EDE00>" + LangPack.getLang("chatOffline", "對方当前不在線，請稍後聯繫") + "</color>";

        }              
        else if(type==1)//私聊
        {
            int touid = Convert.ToInt32(hash["tuid"].ToString());

            string toNickName2 = WWW.UnEscapeURL(hash["tnn"].ToString());
            string toUserName2 =WWW.UnEscapeURL(hash["tun"].ToString());

            if (touid == HallInfo.instance.player.uid)
            {

                prefix = string.Format(LangPack.getLang("chat_toyou2", "<color=#ACA044>{0}</color><color=#ACA015>對你</color>說:"), nickname);
            }
            else if (fuid == HallInfo.instance.player.uid)
            {

                prefix = string.Format(LangPack.getLang("chat_tosome2", "<color=#ACA015>你對</color><color=#ACA044>{0}</color>說:"), toNickName2);
                Debug.Log("2" + prefix);
            }
        }
           

        textLabel.text = prefix + shownText;
        countHeight();
    }
   
    /// <summary>
    /// 重新计算行高信息
    /// </summary>
    public void countHeight(){
    
        // preferredHeight follows the text just assigned, so this must run after every text
        // change.
        lineHeight = textLabel.preferredHeight;
    }
   
    /// <summary>
    /// 设置字体颜色
    /// </summary>
    /// <param name="col"></param>
    public void SetColor(Color col)
    {
            textLabel.color=col;
    }
    /// <summary>
    /// 聊天信息的点击事件
    /// </summary>
    /// <param name="obj"></param>
    void OnClick(GameObject obj)
    {
        // Non-task mode needs msg from setText; task mode needs ChatMesg from TaskSetText.
        if (!LoginSceneManager.IsTaskSever)
        {

            // Only username is filled in before the Player is handed to the info panel.
            Player player = new Player();  //组装Player对象
            // For a private message the player sent, the other party is the recipient, so that
            // name is used; for any other row it is the sender.
            if (msg.type == (byte)ChatMsgType.PRIVATE && msg.fromid == HallInfo.instance.player.uid)
            {
                player.username = msg.toname;
                Debug.Log("msg.fromid =" + msg.fromid + "/msg.toname--" + msg.toname);
            }
            else
            {
                player.username = msg.fromname;

                Debug.Log("msg.fromname" + msg.fromname);
            }
            BJGameUserInfoPanel.newUserInfo(player, true);
        }
        else
        {
            Hashtable hash = MiniJSON.jsonDecode(ChatMesg) as Hashtable;
            if (hash == null)
            {
                return;
            }


            string fromname = WWW.UnEscapeURL(hash["fun"].ToString());
            int fromid = Convert.ToInt32(hash["fuid"].ToString());
            int type = Convert.ToInt32(hash["type"].ToString());

            // Type 1 sent by the player opens the recipient's info from tun; everything else opens
            // the sender's info from fun.
            if (type == 1&& fromid == HallInfo.instance.player.uid)
            {
               string toname2= WWW.UnEscapeURL(hash["tun"].ToString());
               BJUserInfoPanel.newUserInfo(toname2);
               print("toname" + toname2);
               Debug.Log("msg.fromid =" + fromid);
            }
            else
            {
                BJUserInfoPanel.newUserInfo(fromname);
                Debug.Log("fromname" + fromname);
            }


        }
    }
}
