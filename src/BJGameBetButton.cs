using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The quick bet button of the bet bar; it takes clicks only while betting is open.
/// </summary>
public class BJGameBetButton : MonoBehaviour
{
    private bool actived;

    public bool isActived
    {
        get { return actived; }
        set
        {
            actived = value;
            GetComponent<Button>().interactable = value;
            // Cyan marks a disabled button, as on the chip and operate buttons.
            GetComponent<Image>().color = value ? new Color(1, 1, 1) : new Color(0, 1, 1);
        }
    }
}
