// Stand-in for NGUI's UICamera, on the camera that draws the UI: mainCamera, and Raycast (a ray through
// a screen point against the enabled colliders). The press and click messages that NGUI sends are sent
// by the engine stand-in's Engine.Click, a drag's by Drag.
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

    /// <summary>A host's drag on an object: OnPress(true), OnDrag(delta), OnPress(false), then OnClick.</summary>
    public static void Drag(GameObject go, Vector2 delta)
    {
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }
}
