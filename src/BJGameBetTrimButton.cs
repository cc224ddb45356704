/*
 * Forwards OnClick to the clicked delegate with this button's isAdd flag, and throws if no
 * delegate is assigned.
 */
using UnityEngine;

public class BJGameBetTrimButton : MonoBehaviour
{
    public delegate void Clicked(bool isAdd);
    public Clicked clicked;

    public bool isAdd;

    // Use this for initialization
    void Start()
    {

    }

    void OnClick()
    {
        clicked(isAdd);
    }
}
