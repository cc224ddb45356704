/*
 * A click copies this label's text into the static fields and, if a FloatChatManager instance
 * exists, hands that text to it as quick chat.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatChatQuickMsg : MonoBehaviour {

    public Text infoTxt;
    public static string chatstr = null;
    public static bool Quickchat = false;

    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(() => OnClick(null));
    }

    void OnClick(GameObject obj)
    {
        chatstr = infoTxt.text;
        Quickchat = true;

        if (FloatChatManager.intance)
        {
            FloatChatManager.intance.setQuickChat(chatstr);
        }

    }

}
