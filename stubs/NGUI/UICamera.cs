// Stand-in for NGUI's UICamera, on the camera that draws the UI: mainCamera, and Raycast (a ray through
// a screen point against the enabled colliders). The press and click messages that NGUI sends are sent
// by the engine stand-in's Engine.Click.
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
    public static Camera mainCamera
    {
        get
        {
            var ui = (UICamera)FindObjectOfType(typeof(UICamera));
            return ui != null ? ui.GetComponent<Camera>() : null;
        }
    }

    public static bool Raycast(Vector3 inPos, out RaycastHit hit)
    {
        foreach (UICamera ui in FindObjectsOfType(typeof(UICamera)))
        {
            Camera cam = ui.GetComponent<Camera>();
            if (ui.enabled && cam != null && cam.enabled && Physics.Raycast(cam.ScreenPointToRay(inPos), out hit)) return true;
        }
        hit = new RaycastHit();
        return false;
    }
}
