// Stand-in for NGUI's UIRoot: the top of a UI, laid out for a screen manualHeight pixels high.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}
