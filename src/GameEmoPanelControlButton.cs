/*
 * Toggles the emoticon panel by showing or hiding every direct child of parentPanel and swapping
 * this toggle's sprite. isExpend holds the current state.
 */
using UnityEngine;

public class GameEmoPanelControlButton : MonoBehaviour
{
    public UISprite backgroundSprite;
    public bool isExpend = false;
    public GameObject parentPanel;
    public void OnClick()
    {
        // Each click flips the panel.
        showPanel(!isExpend);
    }
    public void showPanel(bool isShow)
    {
        isExpend = isShow;
        if (isShow)
        {
            backgroundSprite.spriteName = "gameScene_chatEmoOpen_button";
            foreach (Transform transfrom in parentPanel.GetComponent<Transform>())
            {
                transfrom.gameObject.SetActive(true);
            }
            gameObject.SetActive(true);
            parentPanel.GetComponent<GameEmoManager>().showBuyButton();

        }
        else
        {
            backgroundSprite.spriteName = "gameScene_chatEmoClose_button";
            foreach (Transform transfrom in parentPanel.GetComponent<Transform>())
            {
                transfrom.gameObject.SetActive(false);
            }
            // Both branches reactivate this object, so the toggle stays visible even if it is one
            // of the children just hidden.
            gameObject.SetActive(true);
        }
    }
}
