// Stand-in for NGUI's UIWidget, the base of what NGUI draws: a colour, and a size that is the object's
// scale in pixels.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    /// <summary>Puts the widget on whole pixels: position and size rounded, depth scale 1.</summary>
    public void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition, s = transform.localScale;
        transform.localPosition = new Vector3(Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.y), p.z);
        transform.localScale = new Vector3(Mathf.RoundToInt(s.x), Mathf.RoundToInt(s.y), 1f);
    }
}
