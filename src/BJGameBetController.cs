/*
 * Drives a bet slider panel. initGameData caps the bet at the smaller of the channel's highBet and
 * the player's golds, and also at sysGolds when is_EnterBastRoom is set. initData turns that cap
 * into maxBetTotal, a one-percent unit onep and a power-of-ten step. ChangeValue maps the slider
 * to a bet rounded down to step, and the plus and minus listeners move the bet by one step and
 * nudge the slider once their drift passes one percent. clickedBetButton toggles the panel and,
 * when it closes, hands currentBetTotal to BJGameSelfManager.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class BJGameBetController : MonoBehaviour
{
    public enum Status
    {
        BS_HIDE_BAR,
        BS_SHOW_BAR,
    }

    public Slider sliderObj;
    public GameObject handle;
    public GameObject quickBetButt;
    public GameObject reBetButtonObj;
    public Text betValue;

    public GameObject betValue_bg;
    /// <summary>
    /// Net amount the plus and minus clicks have moved the bet since scrollBarFinished last set it.
    /// The clicks compare it with maxBetTotal to decide when to move the slider.
    /// </summary>
    public long changeNum;

    public Image zh_betButt;
    public Image ok_betButt;

    public Image repeatZhBetButt;
    public Image repeatEnBetButt;
    public GameObject Panel;

    public long currentBetTotal = 0;
    public long currentConvertBetTotal = 0;

    public bool isShow = false;

    public long maxBetTotal = 0;

    public long onep = 0;

    public Status status;

    /// <summary>
    /// Click increment and rounding unit for the slider value. It stays 0 until initData runs, and
    /// scrollBarFinished and the click labels divide by it.
    /// </summary>
    public long step = 0;

    public UUIEventListener jiaButt;
    public UUIEventListener jianButt;

    public static BJGameBetController intance = null;
    void Awake()
    {
        intance = this;
        // Hiding here closes the panel and turns off the quick and repeat bet buttons before the
        // first frame.
        hide();
    }
    // Use this for initialization
    void Start()
    {
        jiaButt.onClick += AddNumClick;
        jianButt.onClick += JianNumClick;
        // Only one repeat-bet image shows: the English one for en_US, the other one for every
        // other language.
        if (repeatZhBetButt != null && repeatEnBetButt != null)
        {
            if (Localization.instance.currentLanguage == "en_US")
            {
                repeatZhBetButt.enabled = false;
                repeatEnBetButt.enabled = true;
            }
            else
            {
                repeatZhBetButt.enabled = true;
                repeatEnBetButt.enabled = false;
            }
        }
    }
    /// <summary>
    /// 初始化下注数据
    /// </summary>
    public void initGameData()
    {
        // The cap is the lower of highBet and golds; for example, highBet 500000 and golds 250000
        // give 250000.
        long betCap = RoomData.currentChannelInfo.highBet >= BJPlayerManager.selfPlayer.golds ?
                        BJPlayerManager.selfPlayer.golds : RoomData.currentChannelInfo.highBet;
        if (BJGameSceneManager.intance.is_EnterBastRoom)
        {
            betCap = betCap >= BJGameSceneManager.intance.sysGolds ? BJGameSceneManager.intance.sysGolds : betCap;
        }

        // The second argument is received as lowBet but initData never reads it; only the first
        // sets the range.
        initData(betCap, RoomData.currentChannelInfo.lowBet);
        sliderObj.value = 0;
        betValue_bg.transform.localPosition = new Vector3(betValue_bg.transform.localPosition.x, handle.transform.localPosition.y, 0);
    }
    public void ChangeValue()
    {
        scrollBarFinished();
    }
    /// <summary>
    /// 下注输入数值
    /// </summary>
    public void initData(long inComingCoins, long lowBet)
    {
        maxBetTotal = inComingCoins;
        // Example: a cap of 250000 gives one = 2500, which falls in the 1000 to 9999 band, so step
        // becomes 1000. Step is the largest power of ten not above one, but never below 100. A
        // value of one at 10000000000 or above matches no branch and leaves step as it was.
        var one = inComingCoins / 100;
        onep = one;
        if (one < 1000)
        {
            step = 100;
        }
        else if (one >= 1000 && one < 10000)
        {
            step = 1000;
        }
        else if (one >= 10000 && one < 100000)
        {
            step = 10000;
        }
        else if (one >= 100000 && one < 1000000)
        {
            step = 100000;
        }
        else if (one >= 1000000 && one < 10000000)
        {
            step = 1000000;
        }
        else if (one >= 10000000 && one < 100000000)
        {
            step = 10000000;
        }
        else if (one >= 100000000 && one < 1000000000)
        {
            step = 100000000;
        }
        else if (one >= 1000000000 && one < 10000000000)
        {
            step = 1000000000;
        }
    }

    public void scrollBarFinished()
    {
        betValue_bg.transform.localPosition = new Vector3(betValue_bg.transform.localPosition.x, handle.transform.localPosition.y, 0);
        // The 0 to 1 slider value times onep * 100 is truncated to whole coins, then rounded down
        // to step. For example, onep 2500, value 0.37 and step 1000 give 92000. Because onep drops
        // its remainder, a cap of 250050 reaches only 250000 at value 1.
        currentBetTotal = (long)(onep * sliderObj.value * 100) / step * step;
        betValue.text = "" + NumberUtil.formatLongNumber(currentBetTotal.ToString(), 0);
        changeNum = 0;
    }
    //加号
    void AddNumClick(GameObject obj)
    {
        currentBetTotal += step;
        changeNum += step;
        if (currentBetTotal > maxBetTotal)
        {
            currentBetTotal = maxBetTotal;
            changeNum -= step;
        }
        // Drift as a fraction of the cap. With cap 250000 and step 1000, the third click gives
        // 3000 / 250000 = 0.012, so the slider rises by 0.01. This method doesn't reset changeNum,
        // so each later click moves the slider again while the drift stays above one percent.
        var cd = (float)changeNum / maxBetTotal;
        if (cd < -0.01)
        {
            sliderObj.value -= 0.01f;
        } else if (cd > 0.01)
        {
            sliderObj.value += 0.01f;
        }
        // The label shows the bet after each click, also one that brings the drift back to 0.
        betValue.text = "" + NumberUtil.formatLongNumber((currentBetTotal / step * step).ToString(), 0);
        
    }
    //减号
    void JianNumClick(GameObject obj)
    {
        currentBetTotal -= step;
        changeNum -= step;
        // The total is clamped at 0, and the step is added back to the drift so the slider isn't
        // pushed further down.
        if (currentBetTotal < 0)
        {
            currentBetTotal = 0;
            changeNum += step;
        }
        var cd = (float)changeNum / maxBetTotal;
        if (cd < -0.01)
        {
            sliderObj.value -= 0.01f;
        }
        else if (cd > 0.01)
        {
            sliderObj.value += 0.01f;
        }
        betValue.text = "" + NumberUtil.formatLongNumber((currentBetTotal / step * step).ToString(), 0);

    }

    public void clickedBetButton()
    {
        show(!isShow);
        isShow = !isShow;

        // Closing the panel commits the bet; opening it sends nothing.
        if (!isShow)
        {
            BJGameSelfManager.instance.betButtonClicked(currentBetTotal);
        }
    }

    public void enableBetButton(bool isEnableButton)
    {
        quickBetButt.GetComponent<BJGameBetButton>().isActived = isEnableButton;
        reBetButtonObj.SetActive(isEnableButton);
    }

    public void hide()
    {
        show(false);
        isShow = false;
        enableBetButton(false);
    }

    public void show(bool isShow)
    {
        Panel.SetActive(isShow);
        
        if (isShow)
        {
            status = Status.BS_SHOW_BAR;
            ok_betButt.enabled = true;
        }
        else
        {
            status = Status.BS_HIDE_BAR;
            if (Localization.instance.currentLanguage == "en_US")
            {
                ok_betButt.enabled = false;
                zh_betButt.enabled = false;
            }
            else
            {
                zh_betButt.enabled = true;
                ok_betButt.enabled = false;
            }
        }
    }
}
