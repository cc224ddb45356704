/*
 * Styles a chat bubble for its player: VIP frame when vip or seniorVip is above 0, normal frame
 * otherwise. Null hides both frames and clears msgTxt; for a non-null player the text is left as
 * it is.
 */
using UnityEngine;
using UnityEngine.UI;
using Cyrador.Game;
public class BJGameChatBubble : MonoBehaviour
{

    public GameObject normImage;
    public GameObject vipImage;
    public Text msgTxt;

    private Player _player;

    public Player player
    {
        get
        {
            return _player;
        }
        set
        {
            _player = value;
            if (value != null)
            {
                normImage.SetActive(value.vip == 0 && value.seniorVip == 0);
                vipImage.SetActive(value.vip > 0 || value.seniorVip > 0);
            }
            else
            {
                normImage.SetActive(false);
                vipImage.SetActive(false);
                msgTxt.text = "";
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }
}
