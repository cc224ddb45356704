using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel of a lost round in the gamblers' duel. While the duel can go on, its button asks the
/// server for the next round (05GOON) and tells _loseclick; otherwise it only closes the panel.
/// </summary>
public class BJGamerbuelloseOver : MonoBehaviour
{
    public UUIEventListener.VoidDelegate _loseclick;

    public Text tipText;
    public GameObject okButt;

    private bool isContinue;

    void Start()
    {
        UUIEventListener.Get(okButt).onClick += okClicked;
    }

    public void setTxt(string tip, bool canContinue)
    {
        tipText.text = tip;
        isContinue = canContinue;
    }

    void okClicked(GameObject go)
    {
        if (isContinue)
        {
            GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().SendMatch();
            if (_loseclick != null)
                _loseclick(gameObject);
        }
        Destroy(gameObject);
    }
}
