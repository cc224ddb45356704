// Stand-in for the FingerGestures plug-in's global finger events: once something listens, a hidden kept
// object raises OnFingerDown for finger 0 at the pointer whenever the pointer goes down (a host click).
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
    public delegate void FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);

    static FingerDownEventHandler fingerDown;
    static FingerGestures instance;

    public static event FingerDownEventHandler OnFingerDown
    {
        add
        {
            if (instance == null)
            {
                var go = new GameObject("FingerGestures");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<FingerGestures>();
            }
            fingerDown += value;
        }
        remove { fingerDown -= value; }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && fingerDown != null) fingerDown(0, Input.mousePosition);
    }
}
