/*
 * Shows scrolling announcements through one shared board object that survives scene loads.
 * showBoard queues each message in a static per-level list, creates and places the board from
 * Resources when none exists, and asks it for the next message. getMessageShow takes the oldest
 * message of the most urgent level present and scrolls it once. textShowDone then repeats the
 * cycle, and once the queue is empty the board fades and destroys itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Assertions;
using DG.Tweening;

public class GameNotificationBoard : MonoBehaviour
{
    public enum MessageLevel
    {
        /// <summary>
        /// A lower value is more urgent: getMessageShow checks Highest_level, then High_level, then
        /// Normal_level.
        /// </summary>
        Highest_level = 0,  //最高level
        High_level,         //高level
        Normal_level,       //普通level
    }

    public static GameObject gameNotificationBoard = null;

    public bool isShowing = false;
    public Text textLabel;
    public Image bgimage;
    /// <summary>
    /// Static, so queued messages outlive a destroyed board. Each list is first-in first-out, and a
    /// level's key is removed once its list empties, so Count counts levels with pending messages.
    /// </summary>
    public static Dictionary<MessageLevel, List<string>> messageslevel = new Dictionary<MessageLevel, List<string>>();

    /// <summary>
    /// Level the current message came from, so that it is removed from the right list.
    /// </summary>
    MessageLevel _MessagesLevel = MessageLevel.Normal_level;
    public static void showBoard(string messageStr, MessageLevel _Messagelevel)
    {
        // Used only when this level has no list yet.
        List<string> list = new List<string>();
        


        if (messageslevel.ContainsKey(_Messagelevel))
        {
            messageslevel[_Messagelevel].Add(messageStr);
        }
        else
        {
            list.Add(messageStr);
            messageslevel.Add(_Messagelevel, list);
        }

        Debuger.Log("messageslevel .Count==>" + messageslevel.Count + "/" + messageslevel[_Messagelevel].Count);
        // An existing board that is scrolling only queues the message, which is picked up when the
        // current scroll finishes.
        if (gameNotificationBoard != null)
        {
            gameNotificationBoard.GetComponent<GameNotificationBoard>().getMessageShow();
        }
        else
        {
            gameNotificationBoard = (GameObject)Instantiate(Resources.Load("GameNotificationBoard", typeof(GameObject)));
            Transform trans = null;
            // SCGUI is checked last, so when both objects exist the board goes under SCGUI.
            if (GameObject.Find("Canvas") != null)
                trans =  GameObject.Find("Canvas").transform;
            if (GameObject.Find("SCGUI") != null)
                trans = GameObject.Find("SCGUI").transform;
            gameNotificationBoard.transform.SetParent(trans);
            gameNotificationBoard.GetComponent<GameNotificationBoard>().getMessageShow();

            //设置公告显示的位置
            if (Global.isInHall())
            {
                Transform hallPanelTrans = GameObject.Find("SCGUI/HallPanel").gameObject.transform;
                if (hallPanelTrans != null)
                {
                    // A hall at x 0 puts the board at y -25; a shifted hall, or the game scene,
                    // puts it 80 higher at y 55.
                    if (hallPanelTrans.localPosition.x == 0)
                    {
                        //大厅，在水平中心
                        gameNotificationBoard.transform.localPosition = new Vector3(0, -25, 0);
                    }
                    else
                    {
                        //大厅，不在水平中心
                        gameNotificationBoard.transform.localPosition = new Vector3(0, -25 + 80, 0);
                    }
                }
            }
            else if (Global.isInGame())
            {
                gameNotificationBoard.transform.localPosition = new Vector3(0, -25 + 80, 0);
            }

            /*布局公告*/
            float width = UGUI_RootHelper.intance.mRootWidth;
            float hight = UGUI_RootHelper.intance.mRootHight;
            // The board takes the UI root's full width and height.
            gameNotificationBoard.GetComponent<RectTransform>().sizeDelta = new Vector2(width, hight);

            /*End*/
        }

        if (gameNotificationBoard != null)
            gameNotificationBoard.transform.localScale = new Vector3(1, 1, 1);

    }

    void Awake()
    {
        // Keeping the board across scene loads lets the static reference stay valid until
        // AlphaTolight destroys it.
        DontDestroyOnLoad(gameObject);
    }

    public void getMessageShow()
    {
        // With nothing left, the board fades out and AlphaTolight destroys it after one second,
        // unless a new message is showing by then.
        if (messageslevel.Count == 0)
        {
            AlphaTolight(1f,0);
        }
        else
        {
            // A call during a scroll returns unchanged; textShowDone calls again when the scroll
            // ends.
            if (isShowing) return;

            AlphaTolight(0, 1);
            isShowing = true;
            string text=string.Empty;
            // Example: with one High_level and two Normal_level messages queued, the High_level
            // one shows first and its key is then dropped.
            if(messageslevel.ContainsKey(MessageLevel.Highest_level))
            {
                 text = messageslevel[MessageLevel.Highest_level][0] ;
                _MessagesLevel = MessageLevel.Highest_level;
            }
            else if (messageslevel.ContainsKey(MessageLevel.High_level))
            {
                text = messageslevel[MessageLevel.High_level][0];
                _MessagesLevel = MessageLevel.High_level;
            }
            else if (messageslevel.ContainsKey(MessageLevel.Normal_level))
            {
                text = messageslevel[MessageLevel.Normal_level][0];
                _MessagesLevel = MessageLevel.Normal_level;
            }

            textLabel.text = text;

            float startPosX = textLabel.transform.parent.localPosition.x;
            float bgWidth = bgimage.GetComponent<RectTransform>().sizeDelta.x;
            float labWidth = textLabel.preferredWidth;
            // The scroll ends after moving left by the background width, the text width and 50.
            // From x 350 with widths 600 and 400, it stops at -700.
            float endPoxX = startPosX - (bgWidth + labWidth + 50);
            float speed = 5;      //速度是字长度的一半
            int len = UserData.GetStringLength(textLabel.text);
            // Duration is the measured string length divided by 5, so a length of 40 scrolls for 8
            // seconds at a linear speed.
            SC_Tween.DOLocalMoveX(textLabel.transform.parent, endPoxX, len / speed).SetEase(Ease.Linear).OnComplete(()=> {
                textShowDone();
            });
            // Removing by value drops the first equal string, which is the element 0 just shown.
            messageslevel[_MessagesLevel].Remove(text);
            Debuger.Log("一条公告结束==》" + messageslevel[_MessagesLevel].Count);
            if (messageslevel[_MessagesLevel].Count <= 0)
            {
                messageslevel.Remove(_MessagesLevel);
            }
        }
    }

    /// <summary>
    /// 公告播放结束
    /// </summary>
    public void textShowDone()
    {
        isShowing = false;
        textLabel.text = string.Empty;
        // Resets the scroll start to x 350 before looking for the next message.
        textLabel.transform.parent.localPosition = new Vector3(350, 0, 0);   // 文本开始位置

        getMessageShow();
    }

    void Test()
    {
        AlphaTolight(0, 1);
        gameNotificationBoard = this.gameObject;

        textLabel.text = "<color=#fdff21>【系统公告】 ";

        float startPosX = textLabel.transform.parent.localPosition.x;
        float bgWidth = bgimage.GetComponent<RectTransform>().sizeDelta.x;
        float labWidth = textLabel.preferredWidth;
        float endPoxX = startPosX - (bgWidth + labWidth + 50);
        float speed = 5;      //速度是字长度的一半
        SC_Tween.DOLocalMoveX(textLabel.transform.parent, endPoxX, textLabel.text.Length / speed).SetEase(Ease.Linear).OnComplete(() =>
        {
            textShowDone();
        });
    }

    /// <summary>
    /// 渐入渐出公告
    /// </summary>
    /// <param name="startAlpha"></param>
    /// <param name="endalpha"></param>
    void AlphaTolight(float startAlpha, float endalpha)
    {
        UGUI_TweenAlpha.Begin(bgimage.gameObject, 1, endalpha, startAlpha);
        FrameDelayCall.AddTime(()=>
        {
            // Destroys the shared board only when fading to zero and no message came in meanwhile;
            // the static field then compares as destroyed, so the next showBoard creates a new one.
            if(endalpha == 0 && gameNotificationBoard && !isShowing)
            {
                Destroy(gameNotificationBoard);
            }
        }, 1);
    }

}
