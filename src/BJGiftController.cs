/*
 * Runs the timed gift box. Static fields hold the schedule parsed from HallInfo.fourhour and the
 * seconds left. A once-per-second countdown updates the label and arms the box at zero, and a
 * click then claims the gift over HTTP. The reply adds the bonus chips, and when it carries a new
 * fourhour entry, the schedule is reparsed and the countdown restarted. Start and that reply run
 * analyse, checkMaxTime and startCount in that order, because each reads what the one before
 * wrote.
 */
using UnityEngine;
using System.Collections;
using Cyrador.Game;
using UnityEngine.UI;

public class BJGiftController : MonoBehaviour, BGIRequestResult
{
    public static long totalTime = 0;  // 总时间，单位秒
    public static long lastTime = 0;   // 当前剩余的时间，单位秒
    public const int MIN_TIME = 10;       // 离礼包出现的时间
    /// <summary>
    /// The bonus of the upcoming gift, shown in the not-ready message.
    /// </summary>
    public static long nextGold = 0;
    /// <summary>
    /// Gift sequence from the server; from 8 onward, startCount hides the box.
    /// </summary>
    public static int seq = 0;
    /// <summary>
    /// Armed by countdown at zero, cleared when a claim is sent, and re-armed by requestFail.
    /// </summary>
    public bool enableClick = false;
	public Image lightBackground;
	public Image bgImage;
	public Text timeLabel;
	public UGUI_TweenRotation tweenRotation;
	public static long maxTime = 0;

    void BGIRequestResult.requestSuccessed(string responeStr, int requestTag)
    {
        Hashtable ret = MiniJSON.jsonDecode(responeStr) as Hashtable;
        Debug.Log("_______领取宝箱______:" + MiniJsonExtensions.toJson(ret));
        // state 0 means the claim paid out bonuschips; any other state shows the next gift's bonus
        // instead.
        int state = int.Parse(ret["state"].ToString());


        // The schedule is refreshed before the state check, so the countdown restarts whether or
        // not this claim paid.
        if (ret.ContainsKey("fourhour"))
        {
            HallInfo.instance.fourhour = ret["fourhour"] as Hashtable;
			if(ret.ContainsKey("systime"))
			{
				HallInfo.instance.systime = int.Parse(ret["systime"].ToString());
			}
            analyse();
            checkMaxTime();
            startCount();
        }

        if (state == 0)
        {
            long chips = long.Parse(ret["bonuschips"].ToString());
            HallInfo.instance.player.golds +=chips;

			// The seat's chip display is updated only when the local player sits in seats 0 to 5.
			if (BJPlayerManager.selfPlayer.pos >= 0 && BJPlayerManager.selfPlayer.pos < 6)
			{
				GameObject go = BJPlayerManager.instance.seatList[BJPlayerManager.selfPlayer.pos] as GameObject;
				go.GetComponent<BJGamePlayer>().head.playerInfo.golds = HallInfo.instance.player.golds;
				go.GetComponent<BJGamePlayer>().head.updateGold();
				go.GetComponent<BJGamePlayer>().head.Addchip();
			}
			
            GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("getGiftText", string.Empty) + chips);
        }
        else
        {
            GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("getNextGiftText", string.Empty) + nextGold);
        }
    }

    void BGIRequestResult.requestFail(int requestTag)
    {
        // The claim did not reach the server: the gift can be claimed again.
        enableClick = true;
    }

    void BGIRequestResult.requestSuccessedTexture(Texture texure, int requestTag)
    {
    }

    public static void setTotalTime(long inTotalTime)
    {
        totalTime = inTotalTime;
    }

    public static void checkMaxTime()
    {
        // Seconds left are the end time minus HallInfo.systime. For example, end 10000 with
        // systime 9400 gives 600.
        lastTime = totalTime - HallInfo.instance.systime;
    }

    public static void analyse()
    {
        // The end time is fourhour time plus idx.timelen; for example, 9000 + 1000 = 10000.
        long time = long.Parse(HallInfo.instance.fourhour["time"].ToString());
        Hashtable idx = (Hashtable)HallInfo.instance.fourhour["idx"];
        int timelen = int.Parse(idx["timelen"].ToString());
        nextGold = int.Parse(idx["bonus"].ToString());
        totalTime = time + timelen;

        seq = int.Parse(HallInfo.instance.fourhour["seq"].ToString());
    }

    void Awake()
    {
        FPanelHelper.ButtEnlargeAnim(this.gameObject, new Vector3(0.93f, 0.93f, 0.93f), 0.07f);
        UUIEventListener.Get(this.gameObject).onClick += (go) =>
        {
            this.onGiftBoxClick();
        };
    }

    void Start()
    {
        analyse();
        checkMaxTime();
        startCount();
    }

    public void startCount()
    {
        // Below seq 8, the box takes its idle look (no rotation or light, yellow label) and counts
        // down at once, then every second. Otherwise, the object is deactivated.
        if (seq < 8)
        {
			tweenRotation.enabled = false;
			lightBackground.enabled = false;
			bgImage.enabled = true;
			timeLabel.color = new Color(1f, 1f, 0.30196078f, 1f);
            InvokeRepeating("countdown", 0.0f, 1.0f);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    void countdown()
    {
        checkMaxTime();
        // At zero or below, the countdown stops, lastTime is clamped to 0, and the box becomes
        // claimable with the glowing, rotating look.
        if (lastTime <= 0)
        {
            CancelInvoke();
            lastTime = 0;
            enableClick = true;
			tweenRotation.enabled = true;
			lightBackground.enabled = true;
			bgImage.enabled = false;
        }
        updateTimeShow();
    }

    void onGiftBoxClick()
    {
        if (enableClick == true)
        {
			SoundsManager.BONUS();
            getGift();
            // Cleared once the claim is sent, so further taps only show the next-gift message
            // until requestFail re-arms it.
            enableClick = false;
        }
        else
        {
            GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("getNextGiftText", string.Empty) + nextGold);
        }
    }

    void updateTimeShow()
    {
		// Zero shows nothing. Above 3600, the label shows h:mm:ss, e.g. 3725 gives 1:02:05.
		// Otherwise it shows mm:ss, so exactly 3600 gives 60:00.
		if(lastTime == 0)
		{
			timeLabel.text = string.Empty;
		}
		else if(lastTime > 3600)
		{
			timeLabel.text = string.Empty + lastTime/60/60 + ":" + (lastTime/60%60).ToString("00") + ":" + (lastTime%60).ToString ("00");
		}
		else
		{
			timeLabel.text = string.Empty + (lastTime/60).ToString("00") + ":" + (lastTime%60).ToString ("00");
		}
    }

    public void getGift()
    {
		// The claim is sent with tag 1 and a further argument of 20, and the reply comes back
		// through the BGIRequestResult methods above.
		BGHttpRequest.newRequest(this, BGHttpRequest.RequestType.TEXT, Configs.HttpServerUrl + "/main/purpose.php?ac=fourhour&gametype=10&" + "sessionKey=" + UserData.sessionKey, 1, 20);
		Debug.LogError ("getGiftUrl--" + Configs.HttpServerUrl + "/main/purpose.php?ac=fourhour&gametype=10");
    }
}
