/*
 * An operate button whose isActive setter keeps look and input together: active gives a white
 * background and an enabled listener, inactive gives a cyan tint and a disabled one. A click
 * reaches the parent's BJGameOperateButtonsManager.operateButtonClick with this button's index
 * only while active, so the parent must carry that component. The ring starts hidden, and
 * showPerDone toggles it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BJGameOperateButton : MonoBehaviour
{

    public enum OperateButtonType
    {
        OBT_DOUBLE,
        OBT_STOP,
        OBT_SPLIT,
        OBT_GIVE_POKER,
        OBT_NONE,

    }

    public Image background;
    public UUIEventListener butt;
    public Image ringImage;
    public int index = -1;
    private bool IsActive = false;

    public bool isActive
    {
        get
        {
            return IsActive;
        }
        set
        {
            IsActive = value;
            if (IsActive)
            {
                background.color = new Color(1, 1, 1);
                butt.enabled = true;
            }
            else
            {
                background.color = new Color(0, 1, 1);
                butt.enabled = false;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        FPanelHelper.ButtEnlargeAnim(this.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f);

        UUIEventListener.Get(this.gameObject).onClick += (GameObject go) =>
        {
            if (isActive)
            {
                this.transform.parent.gameObject.GetComponent<BJGameOperateButtonsManager>().operateButtonClick(index);
            }
        };

        showPerDone(false);
    }

    public void showPerDone(bool isShow)
    {
        ringImage.enabled = isShow;
    }
}
