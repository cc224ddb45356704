using UnityEngine;

/// <summary>
/// On an NGUI button: a click calls clickListener.
/// </summary>
public class UIButtonHelper : MonoBehaviour
{
    public delegate void ClickListener();

    public event ClickListener clickListener;

    void OnClick()
    {
        if (clickListener != null)
            clickListener();
    }
}
