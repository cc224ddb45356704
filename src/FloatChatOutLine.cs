/*
 * Shows one chat message on the in-game overlay, using the same prefix and notice rules as the
 * hall row, then sizes its background and fades out on its own. setText fills the label and calls
 * countHeight, which sets lineHight for FloatChatManager.pushTextOut to move rows by and schedules
 * the fade. When the fade ends, the row removes itself from
 * FloatChatManager.intance.pubTextListOut and is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using Cyrador.Game;
using System.Text.RegularExpressions;
using Cyrador;
using UnityEngine.UI;

public class FloatChatOutLine : MonoBehaviour {

    public float lineHight;//行的高度
    NChatMsg msg;
    public Text textLabel;
    public Image bg;

    GameObject target;
    void Awake() {
        // Kept so the delayed callbacks can tell, through Unity's null check on destroyed objects,
        // whether the row is already gone.
        target = this.gameObject;
    }
  
	void Start () {
	
	}

    /// <summary>
    /// 设置聊天消息
    /// </summary>
    /// <param name="body"></param>
    public void setText(NChatMsg body) {
     
        msg = body;
        string prefix = "";
        string words = Regex.Replace(WWW.UnEscapeURL(body.msg), "<\\/*[^<>]*>", string.Empty);

        // The prefix rules match the hall row's setText, including the result-5 fall-through and
        // fromid 0 counting as system.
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
            if (body.type == (byte)ChatMsgType.PRIVATE && body.result == 5)
            {

                prefix = "<color=#9EDE00>" + LangPack.getLang("chatOfflineSign", " [離線信息] ") + "</color>" + prefix;

            }

            if (body.type == (byte)ChatMsgType.PRIVATE && body.result != 5)
            { 
                if (body.toid == HallInfo.instance.player.uid)
                {

                    prefix = string.Format(LangPack.getLang("chat_toyou2","<color=#ACA044>{0}</color><color=#ACA015>對你</color>說:"), WWW.UnEscapeURL(body.fromnick));
                }
                else if (body.fromid == HallInfo.instance.player.uid)
                {

                    prefix = string.Format(LangPack.getLang("chat_tosome2","<color=#ACA015>你對</color><color=#ACA044>{0}</color>說:"), WWW.UnEscapeURL(body.tonick));
                    Debug.Log("2");
                }

            }
            else if (body.type == (byte)ChatMsgType.SYSTEM || body.fromid == 0)
            {//是系统消息

                prefix = LangPack.getLang("chat_system2", "<color=#9EDE00>系統:</color>");

            }
            else if(body.type==(byte)ChatMsgType.WORLD)
            {

                prefix = "<color=#7373C0>" +WWW.UnEscapeURL(body.fromnick)+ " : </color>";


            }
        }

        textLabel.text = prefix + words;

        countHeight();

      
    }

    /// <summary>
    /// 重新计算行高信息
    /// </summary>
    void countHeight() {
        
        float theight = textLabel.preferredHeight;

        Vector2 oldsize = bg.GetComponent<RectTransform>().sizeDelta;
        RectTransform textRect = textLabel.GetComponent<RectTransform>();

        // Text taller than the label's rect is clamped to the rect height.
        if (theight > textRect.sizeDelta.y)
        {
            theight = textRect.sizeDelta.y;
        }


        // The background grows by the text height on top of its current height, e.g. 20 plus 30
        // gives 50 and lineHight 55; a second call would grow it again.
        bg.GetComponent<RectTransform>().sizeDelta = new Vector2(300, oldsize.y + theight);

        lineHight = bg.GetComponent<RectTransform>().sizeDelta.y + 5;

        // After the delay of 2, the row fades to alpha 0 over 0.2 and then leaves the overlay
        // list; the target checks skip both steps if pushTextOut has already destroyed it.
        FrameDelayCall.AddTime(delegate() {

            if (target == null) return;

            UGUI_TweenAlpha.Begin(this.gameObject, 0.2f, 0).onFinished = delegate(UGUI_UITweener tween)
            {
                if (target == null) return;
                FloatChatManager.intance.pubTextListOut.Remove(this.gameObject);

                Destroy(target);

            };
        }, 2);
    }

}
