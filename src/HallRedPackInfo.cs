/*
 * Drives the hall red envelope panel, with a countdown to the next envelope opening, the claim
 * button and the list of past claims. Start wires the button and fetches the activity data, whose
 * reply fills the claim list and then sets the button and countdown through
 * AnalyRedPackBeginTimeData. startValue runs countdown once a second against
 * HallInfo.instance.systime until the opening time passes, then offers the claim. A claim request
 * credits the player's gold on success and refetches the same data, so the list and button state
 * are rebuilt from the server reply.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Cyrador.Game;
using obtarix.framework.data.binding;

public class HallRedPackInfo : MonoBehaviour {
    /// <summary>
    /// Target timestamp the countdown runs towards, copied from open_time when a countdown starts.
    /// </summary>
    int totaltime;
    /// <summary>
    /// Seconds left until opening, recomputed on every countdown tick.
    /// </summary>
    int lasttime;
    /// <summary>
    /// Opening timestamp of the current or next envelope, in the same units as
    /// HallInfo.instance.systime.
    /// </summary>
    int open_time = 0;
    int nextTime = 0;
    
    public Text redPackTime;
    public Text redpackTimeTips;
    public UUIEventListener receiveButt;
    public Text msg;
	public GameObject redbagTitleImage;
	public GameObject redbagPanel;
	public GameObject redbagTopPanel;
    public Image hotImage;
    public Transform grid;
    public GameObject noRedbagtip;
    public Text buttTimeVale;//活动按钮的时间
    /// <summary>
    /// Remaining seconds at or below which the countdown text turns red.
    /// </summary>
    int Min_time =10;


	// Use this for initialization
	void Start () {

        noRedbagtip.SetActive(false);
        // The subscription is added on each Start without a matching removal in this class.
        receiveButt.onClick += receiveButtClick;
        // One request both fills the claim list and sets the button and countdown state.
        requireRedbagRecordUrl();
	}

    void Test()
    {
        HallInfo.instance.systime = 1436863200;
        open_time = 1436863280;
        
        startValue();
    }

    public void Data(HallActiveButtPanel.ActiveButtInfo activeInfo)
    {
        // Fills the panel from the activity button's info, then makes the text widget recompute
        // its height for the new message.
        msg.text = activeInfo.info;
        receiveButt.transform.FindChild("Text").GetComponent<Text>().text = activeInfo.receiveName;
        msg.GetComponent<TextWidth>().refashGridHight();
    }

    void receiveButtClick(GameObject obj)
    {
        SoundsManager.Tap();
        // The timing data is fetched again alongside the claim, so the countdown reflects the
        // server after the click.
        RequireRedPackTimeUrl();//在请求一次红包开启时间数据
        receiveRedPackageUrl();
    }

    void receiveRedPackageUrl()
    {
        string url = Configs.HttpServerUrl + "/activity/redpack/mobile.php?ac=get_redpack&sessionKey=" + UserData.sessionKey;
        Debuger.LogError("ReceiveRedpackUrl--" + Configs.HttpServerUrl + "/activity/redpack/mobile.php?ac=get_redpack");
        BGHttpRequest.simpleRequest(new HttpRequestCallBack((data) =>
        {
            if (data == null)
            {
                return;
            }

            // The reply is JSON with an integer "state" that picks the message shown.
            string jsdata = data.ToString();
            Hashtable hash = (Hashtable)MiniJSON.jsonDecode(jsdata);
            int state = System.Convert.ToInt32(hash["state"]);
            // State 1 is a successful claim: "num" is the amount credited to the player's gold.
            if (state == 1)
            {
                long num = System.Convert.ToInt64(hash["num"]);
                HallInfo.instance.player.golds += num;

                int pos = HallInfo.instance.player.pos;
                // Only seats 0 to 5 exist in the seat list, so the on-table gold display is
                // refreshed only when the player sits in one of them.
                if (pos >= 0 && pos < 6)
                {
                    ArrayList seatList = BJPlayerManager.instance.seatList;
                    if ((GameObject)seatList[pos] != null)
                    {
                        BJGamePlayer playerOjb = ((GameObject)seatList[pos]).GetComponent<BJGamePlayer>();
                        playerOjb.head.playerInfo.golds = HallInfo.instance.player.golds;
                        playerOjb.head.updateGold();
                    }

                }


                string str = string.Format(Localization.instance.Get("redpack_tip1"), num);
                FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Message, str, true);
                // The record list is refetched so the new claim shows up and the button state
                // follows the server.
                requireRedbagRecordUrl();
            }
            else if (state == 2)
            {
                string str = Localization.instance.Get("redpack_tip2");
                FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Message, str, true);
            }else if (state == 4)
            {
                string str = Localization.instance.Get("redpack_tip3");
                FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Message, str, true);
            }
            else
            {
                string str = LangPack.getLang("BJRoomResult9", "");//"红包已经派发完毕，准备下一轮吧!";
                FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Message, str, true);
            }

            // Whatever the state, the hot marker and the button's time text are cleared after a
            // reply.
            if (hotImage != null)
            {
                hotImage.enabled = false;
            }
            buttTimeVale.text = "";
        }), BGHttpRequest.RequestType.TEXT, url, false, false);
    }

    public void startValue()
    {
        // Stops any earlier countdown so only one repeating call runs at a time.
        CancelInvoke();
        if (open_time > HallInfo.instance.systime)
        {
            // For example, with systime 1436863200 and open_time 1436863280 the first tick shows
            // 80 seconds, "00:01:20".
            totaltime = open_time;
            redPackTime.text =  "00:00:00";
            redpackTimeTips.text = Localization.instance.Get("bastActiveStart");
            // Starts at once and repeats every second; countdown cancels itself when time runs
            // out.
            InvokeRepeating("countdown", 0, 1f);
        }
        else
        {
            redPackTime.text = "";
            buttTimeVale.text = "";
            redpackTimeTips.text = LangPack.getLang("BJRoomResult9", "");//"红包已经派发完毕，准备下一轮吧!";
        }
    }

    void countdown()
    {
        // Remaining time depends on systime moving forward; this method only reads it.
        lasttime = totaltime - HallInfo.instance.systime;
        if (lasttime <= 0)
        {
            // Time has run out, so the claim is offered and the countdown's own repeating call is
            // cancelled.
            SetReceiveButtState(true);
            redPackTime.text = "";
            buttTimeVale.text = "";
            redpackTimeTips.text = Localization.instance.Get("active_redpack");
            buttTimeVale.text = Localization.instance.Get("activeTimestate");
            CancelInvoke();
        }
        else
        {
            if (lasttime <= Min_time)
            {
                // Red for the last ten seconds, gold before that.
                redPackTime.color = new Color(1f,0.1882353f,0.1882353f,1f);
            }
            else
            {
                redPackTime.color = new Color(239f / 255f, 207f / 255f, 67f / 255f, 1f);
            }
            updateTimeShow();
        }
    }


    void SetReceiveButtState(bool isshow)
    {
        receiveButt.enabled = true;
        receiveButt.GetComponent<Image>().color=Color.white;
        receiveButt.transform.FindChild("Text").GetComponent<Text>().color = Color.white;
        if (hotImage!=null)
        {
            hotImage.enabled = isshow;
        }
        redpackTimeTips.text =  isshow ? Localization.instance.Get("active_redpack") : LangPack.getLang("BJRoomResult9", "");
    }

    void updateTimeShow()
    {
        if (lasttime == 0)
        {
        }
        else
        {
            // From one hour the hours are unpadded and minutes wrap at 60, e.g. 3725 gives
            // "1:02:05" and exactly 3600 gives "1:00:00".
            if (lasttime >= 60 * 60)
            {
                redPackTime.text = "" + lasttime / 60 / 60 + ":" + (lasttime / 60 % 60).ToString("00") + ":" + (lasttime % 60).ToString("00");
            }
            else
            {
                // Under an hour, hours are always "00", e.g. 125 gives "00:02:05".
                redPackTime.text = "" + (lasttime / 60 / 60).ToString("00") + ":" + (lasttime / 60).ToString("00") + ":" + (lasttime % 60).ToString("00");
            }
            // The activity button shows the same countdown text as the panel.
            buttTimeVale.text = redPackTime.text;
        }
    }

    public void RequireRedPackTimeUrl()
    {
        string url = Configs.HttpServerUrl + "/activity/redpack/mobile.php?&sessionKey=" + UserData.sessionKey;
     	Debuger.LogError("RequireRedPackTimeUrl:" + Configs.HttpServerUrl + "/activity/redpack/mobile.php");
		// The reply is passed on only when it is non-null and non-empty.
		BJRequestURL.RequestTextUrl(url, (data) =>
		{
			if (data == null)
			{
				return;
			}

			string jsdata = data.ToString();

			if (string.IsNullOrEmpty(jsdata))
			{
				
				return;
			}
			Hashtable hash = (Hashtable)MiniJSON.jsonDecode(jsdata);
            AnalyRedPackBeginTimeData(hash);
		});
    }

    /// <summary>
    /// Reads the reply's "state": 0 describes the current envelope, 1 the next one. "redpack"
    /// supplies the opening time "stime" and "can_total", "my_redpack" is present once the player
    /// has claimed, and "next_redpack" carries "countdown" and its own "stime".
    /// </summary>
    void AnalyRedPackBeginTimeData(Hashtable data)
    {
        if (data == null)
        {
            return;
        }
        int statenum = System.Convert.ToInt32(data["state"]);
        Hashtable redpack = (Hashtable)data["redpack"];
        Hashtable myRedpack = (Hashtable)data["my_redpack"];
        Hashtable nextRedpack = (Hashtable)data["next_redpack"];
        int state_can = System.Convert.ToInt32(redpack["can_total"]);
        if (nextRedpack != null)
        {
            // The next envelope's countdown value is kept in nextTime.
            nextTime = System.Convert.ToInt32(nextRedpack["countdown"]);
        }
        if (statenum == 0)//当前红包
        {
            open_time = System.Convert.ToInt32(redpack["stime"]);
            // A missing "my_redpack" with can_total not zero means the player has not claimed yet
            // and envelopes remain, so an opening already past offers the claim and a future one
            // starts the countdown.
            if (myRedpack == null && state_can != 0)
            {
                if (open_time - HallInfo.instance.systime <= 0)
                {
                    SetReceiveButtState(true);
                }
                else
                {
                    SetReceiveButtState(false);
                    startValue();
                }
            }
            else
            {
                if (receiveButt == null)
                {
                    return;
                }
                // Already claimed or none left, so the claim is not offered.
                SetReceiveButtState(false);
            }
            Debuger.Log("***领取红包*****:" + HallInfo.instance.systime + "/" + data.toJson());
        }
        else if (statenum == 1)//下一个红包
        {
            if (nextRedpack != null)
            {
                open_time = System.Convert.ToInt32(nextRedpack["stime"]);
                // A next envelope that is already due is not offered here; only a future one
                // starts the countdown.
                if (open_time - HallInfo.instance.systime <= 0)
                {
                    SetReceiveButtState(false);
                }
                else
                {
                    SetReceiveButtState(false);
                    startValue();
                }
            }
            else
            {
                SetReceiveButtState(false);
            }
        }
    }

    /// <summary>
    /// Shows or hides the three envelope panels together.
    /// </summary>
    public void setRedbagUI(bool isshow)
    {
        redbagPanel.SetActive(isshow);
        redbagTitleImage.SetActive(isshow);
        redbagTopPanel.SetActive(isshow);
    }

    /// <summary>
    /// Runs at Start and after each successful claim.
    /// </summary>
    void requireRedbagRecordUrl()
    {
        string url = Configs.HttpServerUrl + "/activity/redpack/mobile.php?sessionKey=" + UserData.sessionKey;
        Debuger.LogError("requireRedbagRecordUrl____" + Configs.HttpServerUrl + "/activity/redpack/mobile.php");
        BJRequestURL.RequestTextUrl(url, (data) =>
        {
            if (data == null)
            {
                return;
            }

            string jsdata = data.ToString();

            if (string.IsNullOrEmpty(jsdata))
            {
                return;
            }
            Hashtable hash = (Hashtable)MiniJSON.jsonDecode(jsdata);

            if (hash == null)
            {
                return;
            }
            // Claim list first, then the button and countdown state from the same reply.
            AnalyRedbagRecorddata(hash);
            AnalyRedPackBeginTimeData(hash);
        });
    }
    void AnalyRedbagRecorddata(Hashtable data)
    {
        // Old rows are removed before rebuilding, so repeated fetches do not pile up items.
        deleRecordItem(grid);
        Hashtable redpackUsers = (Hashtable)data["redpack_user"];
        // The "no claims" tip stays visible only when "redpack_user" is missing or empty.
        noRedbagtip.SetActive(true);
        if (redpackUsers == null || redpackUsers.Count <= 0)
        {
            return;
        }
        noRedbagtip.SetActive(false);
        // Rows follow Hashtable enumeration order, which does not keep the order of the JSON.
        foreach (DictionaryEntry de in redpackUsers)
        {
            Hashtable hash = (Hashtable)de.Value;
            string num = NumberUtil.formatLongNumber(System.Convert.ToString(hash["num"]),7);
            string prizeStr = num + Localization.instance.Get("chip");
            // Nicknames arrive URL-escaped and are decoded before display.
            string nameStr = WWW.UnEscapeURL(System.Convert.ToString(hash["nickname"])) + Localization.instance.Get("email_receive");
            string timeStr = System.Convert.ToString(hash["receive_time"]);
            GameObject obj = FPanelHelper.CloneObj(grid, "redbagRecodeItem");
            BJGameRedBagItem redbagItem = obj.GetComponent<BJGameRedBagItem>();
            BJGameRedBagItem.RedbagInfo info = new BJGameRedBagItem.RedbagInfo();
            info.name = nameStr;
            info.prize = prizeStr;
            info.time = timeStr;
            redbagItem.redbaginfo = info;
        }
        // Lays out the grid again after all rows are added.
        grid.GetComponent<UpdateGrid_WidthOrHight>().gridlayoutGroup();
    }

    void deleRecordItem(Transform _trans)
    {
        int count = _trans.childCount;
        // DestroyImmediate removes the child at once and shifts later indices, so walking from the
        // last child keeps each index valid.
        for (int i = count - 1; i >= 0; i--)
        {
            DestroyImmediate(_trans.GetChild(i).gameObject);
        }
    }
}
