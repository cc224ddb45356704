// Stand-in for UnityEngine.Camera: an orthographic view of the fixed screen, one world unit a pixel, with
// the screen's centre on the camera's position; Camera.main is the first active one tagged MainCamera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.SceneObjects())
                    if (go.activeInHierarchy && go.CompareTag("MainCamera") && go.FindComponent(typeof(Camera)) is Camera c && c.enabled) return c;
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z);
        }

        /// <summary>The view line through a screen point, from far behind the camera (a UI camera sees both sides).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, -10000f)), transform.rotation * Vector3.forward);
        }

        internal Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(d.x + Screen.width / 2f, d.y + Screen.height / 2f, d.z);
        }

        /// <summary>Where a world point shows on the screen: through the main camera, else the first active one, else one at the origin.</summary>
        internal static Vector3 ToScreen(Vector3 position)
        {
            Camera cam = main;
            if (cam == null) cam = (Camera)Object.FindObjectOfType(typeof(Camera));
            return cam != null ? cam.WorldToScreenPoint(position) : new Vector3(position.x + Screen.width / 2f, position.y + Screen.height / 2f, position.z);
        }
    }
}
