using UnityEngine;
using UnityEngine.UI;
using Cyrador.Game;

/// <summary>
/// The side panels' view of the player: the chips and bank labels, shown on start and again
/// whenever a panel changed them (ComEvent::RESET_PLAYERINFO).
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
    }

    void refresh()
    {
        goldsTxt.text = NumberUtil.formatAddDou(player.golds.ToString());
        bankTxt.text = NumberUtil.formatAddDou(player.bank.ToString());
    }
}
