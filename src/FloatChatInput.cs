using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chat panel's input line: the text typed (ChatFont, which the panel reads and clears) and,
/// in a private chat, the name of whom it goes to (NameFont).
/// </summary>
public class FloatChatInput : MonoBehaviour
{
    public Text ChatFont;
    public Text NameFont;
    public InputField input;

    void Start()
    {
        input.onValueChanged.AddListener(typed);
    }

    void typed(string text)
    {
        ChatFont.text = text;
    }

    /// <summary>
    /// Once the panel cleared the line (after a send), the field is emptied too.
    /// </summary>
    void Update()
    {
        if (ChatFont.text.Length == 0 && input.text.Length > 0)
            input.text = string.Empty;
    }

    public void showPlayName()
    {
        NameFont.gameObject.SetActive(true);
    }

    public void hadePlayName()
    {
        NameFont.gameObject.SetActive(false);
    }

    public void PrivateChat(string nick)
    {
        NameFont.text = nick + ":";
        showPlayName();
    }
}
