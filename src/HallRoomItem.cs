/*
 * Room button in the hall for one of three games and one of four room tiers. The manager calls
 * setRoomInfo with the game and a tier from 1 to 4, which picks that tier's RoomInfo from HallInfo
 * and binds its fields to the write-only properties that build the labels. A click routes by game
 * type, either to the manager's blackjack entry or straight to baccarat or roulette room selection
 * after a chip check.
 */
using UnityEngine;
using System.Collections;
using Cyrador.Game;
using obtarix.framework.data.binding;
using UnityEngine.UI;

public class HallRoomItem : MonoBehaviour {

    public enum Roomtype
    {
        Beginner = 0,
        Primary=1,
        Advanced=2,
        Profession=3
    }

    public enum GAMETYPE
    {
        blackjack,
        baccarat,
        Roulett
    }


    public GAMETYPE _GAMETYPE = GAMETYPE.blackjack;

    public Transform[] roomTypeImages;
    /// <summary>
    /// Room data bound to this button; the property setters read it directly.
    /// </summary>
    RoomInfo _info;
    public GameObject labelContral;
    public Text bankerLimit;
    public Text bankerLimit1;
    public Text enterCondition;
    public Text name;

    /// <summary>
    /// Tier from 1 to 4 once set; index - 1 addresses both roomTypeImages and the room lists.
    /// </summary>
    public int index = -1;

    public EventTriggerListener buttEvent;

    /// <summary>
    /// The bound value is not used; the range always comes from the room's LessBet and MaxBet.
    /// </summary>
    public int minBringChip
    {
        set
        {
            string strColor = "<color=#ffba00>" + Localization.instance.Get("player") + "</color> ";
            enterCondition.text = strColor + NumberUtil.formatLongNumber(_info.LessBet.ToString(),4) + "~" + NumberUtil.formatLongNumber(_info.MaxBet.ToString(),4);
        }
    }
    /// <summary>
    /// Tiers 1 to 4 map to localized names; any other value leaves the label unchanged.
    /// </summary>
    public int setName
    {
        set
        {
            switch (value)
            {
                case 1:
                    name.text = Localization.instance.Get("beginner"); ;
                    break;
                case 2:
                    name.text = Localization.instance.Get("primary"); ;
                    break;
                case 3:
                    name.text = Localization.instance.Get("advanced"); ;
                    break;
                case 4:
                    name.text = Localization.instance.Get("professional"); ;
                    break;
            }
        }
    }
    /// <summary>
    /// Blackjack shows the bound value as the banker limit; the other games build their labels from
    /// _info instead. Roulette alone uses the second label, for outside bets.
    /// </summary>
    public int setminbosscoin
    {
        set
        {
            string strColor = string.Empty;
            if (_GAMETYPE == GAMETYPE.blackjack)
            {
                bankerLimit1.gameObject.SetActive(false);
                strColor = "<color=#ffba00>" + Localization.instance.Get("banker") + "</color> ";
                bankerLimit.text = strColor + NumberUtil.formatLongNumber(value.ToString(), 4);
            }
            else if (_GAMETYPE == GAMETYPE.baccarat)
            {
                bankerLimit1.gameObject.SetActive(false);
                strColor = "<color=#ffba00>" + Localization.instance.Get("baccB_P") + "</color> ";
                // Baccarat shows one tenth of the room's bet range.
                bankerLimit.text = strColor + NumberUtil.formatLongNumber((_info.LessBet / 10).ToString(), 4) + "~" + NumberUtil.formatLongNumber((_info.MaxBet / 10).ToString(), 4);
            }
            else if (_GAMETYPE == GAMETYPE.Roulett)
            {
                bankerLimit1.gameObject.SetActive(true);
                strColor = "<color=#ffba00>" + Localization.instance.Get("rou_InsideBets") + "</color> ";
                bankerLimit.text = strColor + NumberUtil.formatLongNumber(_info.in_limit.ToString(), 6);

                string strColor1 = "<color=#ffba00>" + Localization.instance.Get("rou_OutsideBets") + "</color> ";
                bankerLimit1.text = strColor1 + NumberUtil.formatLongNumber(_info.out_limit.ToString(), 6);
            }
        }
    }

    void Start()
    {
        buttEvent.onClick += listener;
        FPanelHelper.ButtEnlargeAnim(buttEvent.gameObject, new Vector3(0.95f, 0.95f, 0.95f), 0.07f);
    }

    public void setRoomInfo(GAMETYPE _gameType, int roomtype)
    {
        index = roomtype;
        _GAMETYPE = _gameType;
        // Tier art is shown only for tiers 1 to 4.
        if (index > 0 && index < 5)
        {
            roomTypeImages[index - 1].gameObject.SetActive(true);
            roomTypeImages[index - 1].FindChild("txtImage").gameObject.SetActive(true);
            labelContral.SetActive(true);
        }
        if (_GAMETYPE == GAMETYPE.blackjack)
        {
            // With no blackjack rooms loaded the method returns before binding anything.
            if (HallInfo.instance.roomlist.Count == 0)
            {
                return;
            }
            _info = HallInfo.instance.roomlist[index - 1];
        }
        else if(_GAMETYPE == GAMETYPE.baccarat)
        {
            // For baccarat and roulette an empty list leaves _info as it was, and binding still
            // runs.
            if (HallInfo.instance.baccRoomlist != null&&HallInfo.instance.baccRoomlist.Count>0)
            {
                _info = HallInfo.instance.baccRoomlist[index - 1];
            }
        }
        else if (_GAMETYPE == GAMETYPE.Roulett)
        {
            if (HallInfo.instance.rouRoomlist != null && HallInfo.instance.rouRoomlist.Count > 0)
            {
                _info = HallInfo.instance.rouRoomlist[index - 1];
            }
        }
        setRoomInfo();
    }

    void OnDestroy()
    {
        buttEvent.onClick -= listener;
    }
    /// <summary>
    /// Nothing happens while the room manager is absent.
    /// </summary>
    void listener(GameObject obj)
    {
        if (HallRoomManger.intance != null)
        {
            if (_GAMETYPE == GAMETYPE.blackjack)
            {
                GameTypeScript._gameType = GameTypeScript.GameType.blackjack;
                // Blackjack entry, including the chip check, is left to the manager.
                HallRoomManger.intance.OnRoomClick(index - 1);
            }
            else if(_GAMETYPE == GAMETYPE.baccarat)
            {
                GameTypeScript._gameType = GameTypeScript.GameType.baccarat;
                if (TabelInfoScript.canBaccEnter(index - 1))
                {
                    // On enough chips the chosen room is recorded in the manager, RoomData and
                    // SCGUIEnterGame.roomtype, all as a zero-based index.
                    HallRoomManger.intance.CurrRoomType = index - 1;
                    RoomData.selectBaccRoom(index - 1);
                    SCGUIEnterGame.roomtype = index - 1;
                }
                else
                {
                    FPAlertDialog.showDialog(gameObject, null,
                        FPAlertDialog.AlertStyle.Message, LangPack.getLang("yourchiplow", ""), true);
                }
            }
            else if (_GAMETYPE == GAMETYPE.Roulett)
            {
                GameTypeScript._gameType = GameTypeScript.GameType.Roulett;
                if (TabelInfoScript.canRouEnter(index - 1))
                {
                    HallRoomManger.intance.CurrRoomType = index - 1;
                    RoomData.selectRouRoom(index - 1);
                    SCGUIEnterGame.roomtype = index - 1;
                }
                else
                {
                    FPAlertDialog.showDialog(gameObject, null,
                        FPAlertDialog.AlertStyle.Message, LangPack.getLang("yourchiplow", ""), true);
                }
            }
        }
    }

    /// <summary>
    /// 设置大厅房间按钮的文字显示状态效果
    /// </summary>
    /// <param name="_isShow"></param>
    public void changeTextState(bool _isShow)
    {

        // Needs index set to 1 to 4 by setRoomInfo first.
        roomTypeImages[index - 1].gameObject.SetActive(_isShow);
        roomTypeImages[index - 1].FindChild("txtImage").gameObject.SetActive(_isShow);
    }

    /// <summary>
    /// 设置大厅房间的属性值绑定
    /// </summary>
    public void setRoomInfo()
    {
        // Keys are RoomInfo field names, values the property names here that receive them; one-way
        // binding pushes room data into the labels.
        Hashtable binds = new Hashtable();
        binds["roomtype"] = "setName";
        binds["minbosscoin"] = "setminbosscoin";
        binds["minBringChip"] = "minBringChip";
        Binding.bind(_info, this, binds, BindingMode.ONE_WAY);
    }

    void UGUI_OnLocalize(Localization loc)
    {
        // Binding again rebuilds each label through its setter, so text from Localization.instance
        // is refreshed.
        setRoomInfo();
    }
}
