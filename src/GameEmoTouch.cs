/*
 * Forwards each press release on this object to the panel toggle.
 */
using UnityEngine;

public class GameEmoTouch : MonoBehaviour
{

    public GameEmoPanelControlButton button;
    void OnPress(bool pressed)
    {
        if (pressed)
        {
            return;
        }
        button.OnClick();
    }

}
