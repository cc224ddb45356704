// Stand-in for EasyTouch 4: the settings on EasyTouch.instance (a hidden kept object) and the static
// gesture events. With a mouse and no drags here, a pointer press (a host click) raises On_TouchStart.
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public enum SwipeDirection { None }

    public delegate void TouchStartHandler(Gesture gesture);
    public delegate void DragStartHandler(Gesture gesture);
    public delegate void SwipeHandler(Gesture gesture);
    public delegate void SwipeStartHandler(Gesture gesture);
    public delegate void SwipeEndHandler(Gesture gesture);
    public delegate void OverUIElementHandler(Gesture gesture);

    public static event TouchStartHandler On_TouchStart;
#pragma warning disable CS0067 // no drags or swipes happen here, so these never fire
    public static event DragStartHandler On_DragStart;
    public static event SwipeHandler On_Swipe;
    public static event SwipeStartHandler On_SwipeStart;
    public static event SwipeEndHandler On_SwipeEnd;
    public static event OverUIElementHandler On_OverUIElement;
#pragma warning restore CS0067

    static EasyTouch mInstance;

    public bool enable2D;
    public bool autoSelect = true;
    public bool enableUIMode = true;
    public LayerMask pickableLayers2D;

    public static EasyTouch instance
    {
        get
        {
            if (mInstance == null)
            {
                var go = new GameObject("EasyTouch");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<EasyTouch>();
            }
            return mInstance;
        }
    }

    void Update()
    {
        // The gesture carries only the pointer position and a swipe of None, where EasyTouch's
        // gesture also gives the finger, the touch count and the picked object.
        if (Input.GetMouseButtonDown(0) && On_TouchStart != null) On_TouchStart(new Gesture { position = Input.mousePosition });
    }
}
