using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Cyrador.Game;

/// <summary>
/// The side panels' view of the player: the chips and bank labels, shown on start and again
/// whenever a panel changed them (ComEvent::RESET_PLAYERINFO); on start it also loads the player's
/// profile for the statistics screen (FpBase_playInfo), whose tables are filled from outside.
/// </summary>
public class FPBaseValueDriver : MonoBehaviour
{
    public static FPBaseValueDriver intance = null;

    public Text goldsTxt;
    public Text bankTxt;

    static FPBaseValueDriver()
    {
        API.AddListener("ComEvent::RESET_PLAYERINFO", () =>
        {
            if (intance)
                intance.refresh();
        });
    }

    public Player player
    {
        get { return HallInfo.instance.player; }
    }

    void Awake()
    {
        intance = this;
    }

    void Start()
    {
        refresh();
        string url = Configs.HttpServerUrl + "/main/personal_new.php?type=username&username=" + UserData.username;
        BGHttpRequest.simpleRequest(profileCallBack, BGHttpRequest.RequestType.TEXT, url, false);
    }

    /// <summary>
    /// The profile's blackjack, baccarat and roulette records (achieve_10, achieve_9, achieve_21).
    /// </summary>
    void profileCallBack(object data)
    {
        Hashtable json = data == null ? null : MiniJSON.jsonDecode(data.ToString()) as Hashtable;
        if (json == null || !FpBase_playInfo.intance)
            return;
        FpBase_playInfo.intance.BjPlayer = json["achieve_10"] as Hashtable;
        FpBase_playInfo.intance.BaccPlayer = json["achieve_9"] as Hashtable;
        FpBase_playInfo.intance.RouPlayer = json["achieve_21"] as Hashtable;
    }

    void refresh()
    {
        goldsTxt.text = NumberUtil.formatAddDou(player.golds.ToString());
        bankTxt.text = NumberUtil.formatAddDou(player.bank.ToString());
    }
}
