// Stand-in for NGUI's UIPanel: draws the widgets under it, clipped to clipRange (centre x, y, width,
// height).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Vector4 clipRange;
}
