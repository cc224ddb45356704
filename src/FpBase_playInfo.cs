/*
 * Shows per-game statistics (rounds, wins, win rate, top prize and banker rounds) for one of three
 * game tabs. The three public Hashtables are not assigned in this class. When a tab button is
 * clicked, it dims the previous tab, highlights itself and copies the matching table's values into
 * the shared Text fields. Until a tab is picked, startData leaves every stat blank.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FpBase_playInfo : MonoBehaviour {
    public Text winNum;                  //胜利局数
    public Text playRoundNum;            //游戏总局数
    public Text winRatioNum;             //胜率
    public Text topChipNum;              //获得最大筹码
    public Text bankerTimeNum;           //上庄回合

    public Text toplottoTxt;//<=== 单局奖池头奖 记录 文本 ;
    public Text toplottoNum;//<===单局奖池头奖 记录;

    public GameObject bjbutt;
    public GameObject baccbutt;
    public GameObject roubut;
    private GameObject selectButt;

    public Hashtable BjPlayer;
    public Hashtable BaccPlayer;
    public Hashtable RouPlayer;

    public GameObject bankTimeTxt; //庄上次数文本显示 

    public static FpBase_playInfo intance = null;
    void Awake()
    {
        intance = this;
    }

    void Start()
    {
        startData();
        UUIEventListener.Get(bjbutt).onClick += listener;
        UUIEventListener.Get(baccbutt).onClick += listener;
        UUIEventListener.Get(roubut).onClick += listener;
    }

    /// <summary>
    /// Clicking the tab that is already selected returns early: the tap sound still plays, but
    /// nothing redraws. The switch matches the clicked object's name, so a button whose name
    /// matches no case gets highlighted while the stats stay as they were.
    /// </summary>
    public void listener(GameObject obj)
    {
        SoundsManager.Tap();
        if (selectButt != null)
        {
            if (selectButt == obj)
            {
                return;
            }
            changeButtState(selectButt, false);

        }

        selectButt = obj;
        changeButtState(obj, true);

        switch (obj.name)
        {

            case "bjButt":
                SetBjPlayerInfo(BjPlayer);
                break;
            case "baccButt":
                SetBaccPlayerInfo(BaccPlayer);
                break;
            case "rouButt":
                SetRouPlayerInfo(RouPlayer);
                break;
        }

    }

    void startData()
    {
        winNum.text = string.Empty;
        playRoundNum.text = string.Empty;
        winRatioNum.text = string.Empty;
        topChipNum.text = string.Empty;
        bankerTimeNum.text = string.Empty;
        toplottoNum.text = string.Empty;
    }

    /// <summary>
    /// The selected tab gets full alpha, and the others drop to alpha 100/255 (about 0.39). Objects
    /// without an Image are left unchanged.
    /// </summary>
    void changeButtState(GameObject obj, bool isShow)
    {
        if (isShow)
        {
            if (obj.GetComponent<Image>())
            {
                obj.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
        }
        else
        {
            if (obj.GetComponent<Image>())
            {
                obj.GetComponent<Image>().color = new Color(1, 1, 1, 100f / 255);
            }
        }
    }

    /// <summary>
    /// Only the blackjack tab shows the banker-rounds row; the other two setters hide it and use a
    /// different localized top-prize label. A null table leaves the previous values on screen.
    /// </summary>
    void SetBjPlayerInfo(Hashtable _player)
    {
        if (_player != null)
        {
            playRoundNum.text = Convert.ToString(_player["rounds"]);
            winNum.text = Convert.ToString(_player["wins"]);
            // The win rate is computed from the text just written, so it parses the same strings
            // that are on display.
            winRatioNum.text = dealWinRatio(playRoundNum.text, winNum.text);
            bankerTimeNum.text = Convert.ToString(_player["maxbossings"]);

            toplottoNum.text = Convert.ToString(_player["maxlott"]);//<=== 单局奖池头奖 记录;
            bankerTimeNum.enabled = true;
            bankTimeTxt.SetActive(true);
            toplottoTxt.text = Localization.instance.Get("topLotto");
        }
    }

    void SetBaccPlayerInfo(Hashtable _player)
    {
        if (_player != null)
        {
            playRoundNum.text = Convert.ToString(_player["rounds"]);
            winNum.text = Convert.ToString(_player["wins"]);
            winRatioNum.text = dealWinRatio(Convert.ToString(_player["rounds"]), Convert.ToString(_player["wins"]));

            toplottoNum.text = Convert.ToString(_player["maxlott"]);//<=== 单局奖池头奖 记录;

            bankerTimeNum.enabled = false;
            bankTimeTxt.SetActive(false);
            toplottoTxt.text = Localization.instance.Get("topjackpot");
        }
    }

    void SetRouPlayerInfo(Hashtable _player)
    {
        if (_player != null)
        {
            playRoundNum.text = Convert.ToString(_player["rounds"]);
            winNum.text = Convert.ToString(_player["wins"]);
            winRatioNum.text = dealWinRatio(Convert.ToString(_player["rounds"]), Convert.ToString(_player["wins"]));
            toplottoNum.text = Convert.ToString(_player["maxlott"]);//<=== 单局奖池头奖 记录;
            bankerTimeNum.enabled = false;
            bankTimeTxt.SetActive(false);

            toplottoTxt.text = Localization.instance.Get("topjackpot");
        }
    }

    /// <summary>
    /// Parses both strings as doubles and formats wins/rounds as a whole percent; for example, 7
    /// wins in 9 rounds gives 77.78, shown as "78%". Zero rounds returns "0%" before any division.
    /// </summary>
    string dealWinRatio(string rounds, string wins)
    {
        if (Convert.ToDouble(rounds) == 0)
        {
            return "0%";
        }

        return (Convert.ToDouble(wins) * 100 / Convert.ToDouble(rounds)).ToString("0") + "%";
    }
}
