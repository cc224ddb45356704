/*
 * Runs the emoticon picker: three tabs each show one grid of emoticon buttons, built once at start
 * from prefabs. The two paid sets are darkened when HallInfo lists no unexpired purchase of their
 * type. Choosing a tab sets currentType, which emoClicked sends with the chosen index over the
 * socket before the panel slides away. Server broadcasts arrive as JSON in handleEmoData, which
 * shows an error when a seated sender's nState is nonzero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Cyrador.Game;
using Ease = DG.Tweening.Ease;

public class GameEmoManager : MonoBehaviour
{
    /// <summary>
    /// The numeric values are what currentType carries to the server and what checkBuyButton
    /// compares with a purchase's pid.
    /// </summary>
    public enum TYPE
    {
        NORMAL = 0,     //普通表情
        GOD_POKER = 7,      //神豪表情
        SPECIAL = 8,    //特殊表情
    }

    static Dictionary<string, int> smilecountsdic = new Dictionary<string, int>();

    public int currentType = 0;
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one reachable statically.
    /// </summary>
    public static GameEmoManager intance = null;

    public int indexType = -1;

    public UUIEventListener boxImage;

    public UUIEventListener EmoButt1; //表情Butt1
    public UUIEventListener EmoButt2; //表情Butt2
    public UUIEventListener EmoButt3; //表情Butt3

    public Transform EmoGrid1;        //Grid1
    public Transform EmoGrid2;        //Grid2
    public Transform EmoGrid3;        //Grid3

    private GameObject selectButt;    //当前选中的父Button
    private GameObject selectEmoGrid; //当前Button的表情Grid

    void Awake()
    {
        intance = this;
    }

    /// <summary>
    /// Selecting the first tab before the grids are filled makes NORMAL the default type. The panel
    /// then hides itself until something shows it again.
    /// </summary>
    void Start()
    {
        boxImage.onClick += closeOnClick;
        EmoButt1.onClick += ButtOnClick;
        EmoButt2.onClick += ButtOnClick;
        EmoButt3.onClick += ButtOnClick;

        ButtOnClick(EmoButt1.gameObject);    //打开默认选项

        initEmoButton();

        base.gameObject.SetActive(false);

    }

    /// <summary>
    /// Greys the previously selected tab and hides its grid's parent, then highlights obj. The tab
    /// is matched by GameObject name; a name matching none of the three cases is highlighted but
    /// shows no grid and leaves currentType unchanged.
    /// </summary>
    void ButtOnClick(GameObject obj)
    {
        if (selectButt != null)
            BGTools.changeButtUI(selectButt.transform, false, Color.grey);
        if (selectEmoGrid != null)
            selectEmoGrid.transform.parent.gameObject.SetActive(false);

        selectButt = obj;
        BGTools.changeButtUI(obj.transform, true, Color.white);

        switch (obj.name)
        {
            case "EmoButt_1":
                {
                    currentType = (int)TYPE.NORMAL;
                    EmoGrid1.transform.parent.gameObject.SetActive(true);
                    selectEmoGrid = EmoGrid1.gameObject;
                }
                break;
            case "EmoButt_2":
                {
                    // Tab 2 maps to SPECIAL (8) and tab 3 to GOD_POKER (7), matching the purchase
                    // checks applied to Grid2 and Grid3 in initEmoButton.
                    currentType = (int)TYPE.SPECIAL;
                    EmoGrid2.transform.parent.gameObject.SetActive(true);
                    selectEmoGrid = EmoGrid2.gameObject;
                }
                break;
            case "EmoButt_3":
                {
                    currentType = (int)TYPE.GOD_POKER;
                    EmoGrid3.transform.parent.gameObject.SetActive(true);
                    selectEmoGrid = EmoGrid3.gameObject;
                }
                break;
        }
    }

    /// <summary>
    /// 关闭表情对话框
    /// </summary>
    public void closeOnClick(GameObject obj)
    {
        // obj is ignored, so callers pass null. The 3D animation parent comes back at once, while
        // the panel is deactivated only after its 0.5 second slide to local y 1000 completes.
        SoundsManager.Tap();
        BJPlayerManager.instance.anim_3dParent.gameObject.SetActive(true);
        SC_Tween.DOLocalMoveY(base.transform, 1000, 0.5f).OnComplete(() =>
        {
            base.gameObject.SetActive(false);
        });

    }



    /// <summary>
    /// True when any purchase entry has pid equal to type and a deadline later than HallInfo's
    /// system time. For example, pid 8 with deadline 100 against systime 90 unlocks the SPECIAL
    /// set; an empty list returns false.
    /// </summary>
    public bool checkBuyButton(int type)
    {
        if (HallInfo.instance.smileArr.size == 0) return false;

        for (int i = 0; i < HallInfo.instance.smileArr.size; i++)
        {
            SmileObj sm = HallInfo.instance.smileArr[i];
            print("###ITME~TIME:deadline" + sm.deadline + "SystemTime" + HallInfo.instance.systime);
            if (sm.pid == type && sm.deadline > HallInfo.instance.systime) return true;
        }
        return false;
    }

    /// <summary>
    /// 测试Test
    /// </summary>
    public void initEmoButton()
    {
        //普通表情按钮16个
        for (int i = 0; i < 16; i++)
        {
            // Prefab paths are numbered from 1, and index stores that same 1-based number.
            GameObject obj = FPanelHelper.CloneObj(EmoGrid1, "EmoAnimButtPrefab/normEmoButt_" + (i + 1));

            obj.GetComponent<GameEmoButton>().index = i + 1;
            obj.GetComponent<GameEmoButton>().isBuyEmo = true;
            obj.GetComponent<GameEmoButton>().bgimage.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);

        }
        // The grid is laid out once, after all 16 children exist.
        EmoGrid1.GetComponent<UpdateGrid_WidthOrHight>().gridlayoutGroup();

        // Ownership is checked once here and applied to all 20 buttons of each paid set.
        bool isBuyGodPoker = checkBuyButton((int)TYPE.GOD_POKER);
        bool isBuySpecial = checkBuyButton((int)TYPE.SPECIAL);
        //魔法表情
        for (int i = 0; i < 20; i++)
        {
            GameObject obj = FPanelHelper.CloneObj(EmoGrid2, "EmoAnimButtPrefab/moFaEmoButt_" + (i + 1));

            obj.GetComponent<GameEmoButton>().index = i + 1;
            obj.GetComponent<GameEmoButton>().isBuyEmo = isBuySpecial;
            if (!isBuySpecial) obj.GetComponent<GameEmoButton>().toDark();
        }
        EmoGrid2.GetComponent<UpdateGrid_WidthOrHight>().gridlayoutGroup();

        //玄武表情
        for (int i = 0; i < 20; i++)
        {
            GameObject obj = FPanelHelper.CloneObj(EmoGrid3, "EmoAnimButtPrefab/xuanWuEmoButt_" + (i + 1));

            obj.GetComponent<GameEmoButton>().index = i + 1;
            obj.GetComponent<GameEmoButton>().isBuyEmo = isBuyGodPoker;
            if (!isBuyGodPoker)
                obj.GetComponent<GameEmoButton>().toDark();
        }
        EmoGrid3.GetComponent<UpdateGrid_WidthOrHight>().gridlayoutGroup();

    }

    public void emoClicked(int emoIndex)
    {
        // Only seats 0 to 5 may send; any other position shows a warning and closes the panel
        // without sending.
        if (BJPlayerManager.selfPlayer.pos < 0 || BJPlayerManager.selfPlayer.pos > 5)
        {
            GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("emoErrorStand", string.Empty));
            closeOnClick(null);
            return;
        }

        string msgStr = "05SMIL" + emoIndex.ToString("00") + currentType + (char)(0x00);
        // currentType comes from the selected tab and emoIndex from the clicked button.
        GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().sendEmo(currentType, emoIndex);

        closeOnClick(null);
    }

    /// <summary>
    /// 处理广播服务器消息的地方
    /// </summary>
    /// <param name="emoDataStr"></param>
    public void handleEmoData(string emoDataStr)
    {
        Debug.LogError("emoDataStr-*********************************--" + emoDataStr);

        // Fields are read by key from the decoded Hashtable and parsed with int.Parse; a nonzero
        // nState counts as an error.
        Hashtable resultHash = MiniJSON.jsonDecode(emoDataStr) as Hashtable;

        Debug.Log("handleEmoData==>" + resultHash.toJson());
        int nState = int.Parse(resultHash["nState"].ToString());
        // When getPos gives -1, a nonzero nState shows no error and the method does nothing
        // further.
        int pos = BJPlayerManager.instance.getPos((string)resultHash["username"]);
        if (pos != -1 && nState != 0)
        {
            GameIPHONEMessageShowBoard.showBoard(LangPack.getLang("emoError", string.Empty));
            return;
        }

        if (nState == 0)
        {
            int atPos = int.Parse(resultHash["nSeat"].ToString());
            Transform playPanel = GameObject.Find("GamePanel").transform;



            int type = int.Parse(resultHash["nSmillieType"].ToString());
            int index = int.Parse(resultHash["nSmillieID"].ToString());

        }
    }

    public void emoAnimationDone(int index)
    {

    }

    public void showBuyButton()
    {

    }


}
