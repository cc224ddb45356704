// Stand-in for NGUI's UIButtonPlayAnimation: a button that plays its target animation (the clips are
// art that is not here).
using UnityEngine;

public class UIButtonPlayAnimation : MonoBehaviour
{
    public Animation target;
}
