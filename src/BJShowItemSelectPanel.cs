/*
 * Opens and closes an NGUI panel by growing or shrinking its clip height 20 units each frame. The
 * item and send colliders are enabled only once the panel is fully open.
 */
using UnityEngine;

public class BJShowItemSelectPanel : MonoBehaviour
{
    public const int MAX = 500;
    public const int MIN = 50;
    public const int step = 20;
    public enum PanelMove { PM_NONE = 0, PM_SHOW = 1, PM_HIDE = 2, };

    private UIPanel panel;

    public BoxCollider item1Button;
    public BoxCollider item2Button;
    public BoxCollider item3Button;
    public BoxCollider item4Button;
    public BoxCollider item5Button;
    public BoxCollider item6Button;

    public BoxCollider sendButton;

    public PanelMove pm = PanelMove.PM_NONE;

    /// <summary>
    /// Colliders start disabled, so nothing is clickable until a show finishes.
    /// </summary>
    void Start()
    {
        panel = gameObject.GetComponent<UIPanel>();
        activeSons(false);
    }

    public void show()
    {
        pm = PanelMove.PM_SHOW;
    }

    public void hide()
    {
        pm = PanelMove.PM_HIDE;
        // Colliders turn off immediately, so items cannot be clicked while the panel collapses.
        activeSons(false);
    }

    void Update()
    {


        if (pm == PanelMove.PM_HIDE)
        {

            // The speed is per frame, not per second. From 510, it takes 24 frames to drop below
            // 50 and stop at 30.
            panel.clipRange = new Vector4(panel.clipRange.x, panel.clipRange.y, panel.clipRange.z, panel.clipRange.w - step);
            if (panel.clipRange.w < MIN)
            {
                pm = PanelMove.PM_NONE;
                // Colliders were switched off as the panel began hiding.
                activeSons(false);
            }

        }
        else if (pm == PanelMove.PM_SHOW)
        {

            // From 50, it takes 23 frames to exceed 500 and stop at 510; the clip keeps that
            // overshoot.
            panel.clipRange = new Vector4(panel.clipRange.x, panel.clipRange.y, panel.clipRange.z, panel.clipRange.w + step);
            if (panel.clipRange.w > MAX)
            {
                pm = PanelMove.PM_NONE;
                activeSons(true);
            }
        }


    }

    void activeSons(bool value)
    {
        item1Button.enabled = value;
        item2Button.enabled = value;
        item3Button.enabled = value;
        item4Button.enabled = value;
        item5Button.enabled = value;
        item6Button.enabled = value;
        sendButton.enabled = value;
    }
}
