// Stand-in for UnityEngine.Input: a mouse and no touch screen. A host click (Engine.Click) puts the
// pointer over the clicked object and presses the left button for the next frame.
using System;

namespace UnityEngine
{
    public static class Input
    {
        static int downFrame = -1;

        public static Vector3 mousePosition { get; private set; }

        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }

        public static bool GetMouseButtonDown(int button) { return button == 0 && Time.frameCount == downFrame; }

        internal static void Press(GameObject go)
        {
            mousePosition = Camera.ToScreen(go.transform.position);
            downFrame = Time.frameCount + 1;
        }
    }
}
