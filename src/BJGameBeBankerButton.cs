using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The button to become the banker: a click applies (05APBS), or cancels the application or the
/// banker seat (05UNBS). It shows "apply" or "cancel" after its status.
/// </summary>
public class BJGameBeBankerButton : MonoBehaviour
{
    public static BJGameBeBankerButton intance = null;

    public Image applyImage;
    public Image cancelImage;

    private int _status = 0;

    /// <summary>
    /// 0 not applied, 1 applied, 2 banker.
    /// </summary>
    public int status
    {
        get { return _status; }
        set
        {
            _status = value;
            applyImage.enabled = value == 0;
            cancelImage.enabled = value != 0;
        }
    }

    void Awake()
    {
        intance = this;
    }

    void Start()
    {
        status = _status;
        UUIEventListener.Get(gameObject).onClick += clicked;
    }

    void clicked(GameObject go)
    {
        BlackJackSocketHandler socket = GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>();
        if (status == 0)
            socket.sendBeBanker();
        else
            socket.sendCancelBeBanker();
    }
}
