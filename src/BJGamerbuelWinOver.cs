using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel of a passed level in the gamblers' duel: the level passed, its prize and the level
/// next. Its button asks the server for the next round (05GOON), tells _winclick and closes.
/// </summary>
public class BJGamerbuelWinOver : MonoBehaviour
{
    public UUIEventListener.VoidDelegate _winclick;

    public Text levelText;
    public Text nextLevelText;
    public Transform prizeParent;
    public GameObject okButt;

    void Start()
    {
        UUIEventListener.Get(okButt).onClick += okClicked;
    }

    public void setTxt(string levelName)
    {
        levelText.text = levelName;
    }

    /// <summary>
    /// kind 1 is chips, 2 stones; mlevel is the level reached, named as the duel rooms are.
    /// </summary>
    public void ClonePrizeObj(int kind, string amount, int mlevel)
    {
        GameObject prize = FPanelHelper.CloneObj(prizeParent, "GamePrefab/DuelPrize_" + kind);
        prize.transform.Find("amount").GetComponent<Text>().text = "+" + NumberUtil.formatAddDou(amount);
        nextLevelText.text = Localization.instance.Get("DuelRoomName_" + (mlevel + 1));
    }

    void okClicked(GameObject go)
    {
        GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().SendMatch();
        if (_winclick != null)
            _winclick(gameObject);
        Destroy(gameObject);
    }
}
