using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message box with an OK (and a cancel) button, and the loading overlays shown while a request
/// runs.
/// </summary>
public static class FPAlertDialog
{
    /// <summary>
    /// The mark the box shows beside its text.
    /// </summary>
    public enum AlertStyle
    {
        Message,
        Warnning
    }

    /// <summary>
    /// Seconds an overlay waits for its request before it shows its error.
    /// </summary>
    public const float TimeOut = 10f;

    /// <summary>
    /// Shows text in a box over parent's screen. OK calls onOk (when given) with the button and
    /// closes the box; the cancel button, shown unless okOnly, only closes it.
    /// </summary>
    public static void showDialog(GameObject parent, EventTriggerListener.VoidDelegate onOk, AlertStyle style, string text, bool okOnly)
    {
        GameObject dialog = FPanelHelper.CloneObj(parent.transform.root, "FPAlertDialog");
        dialog.transform.Find("Text").GetComponent<Text>().text = text;
        dialog.transform.Find("Message").gameObject.SetActive(style == AlertStyle.Message);
        dialog.transform.Find("Warnning").gameObject.SetActive(style == AlertStyle.Warnning);
        GameObject cancel = dialog.transform.Find("CancelButt").gameObject;
        cancel.SetActive(!okOnly);
        UUIEventListener.Get(cancel).onClick += go => Object.Destroy(dialog);
        UUIEventListener.Get(dialog.transform.Find("OkButt").gameObject).onClick += go =>
        {
            Object.Destroy(dialog);
            if (onOk != null)
                onOk(go);
        };
    }

    public static GameObject showloading(Transform parent, Vector2 pos)
    {
        GameObject load = FPanelHelper.CloneObj(parent, "FPLoading");
        load.transform.localPosition = pos;
        return load;
    }

    /// <summary>
    /// A loading overlay for the request handlerId. With timeOut, after TimeOut seconds the request
    /// is cancelled and errText shown: in a message (closing the overlay) when closeOnTimeOut, else on
    /// the overlay, whose retry button closes it and calls retry (when given).
    /// </summary>
    public static GameObject showloading(Transform parent, Vector2 pos, EventTriggerListener.VoidDelegate retry, string errText, bool timeOut, int handlerId, bool closeOnTimeOut)
    {
        GameObject load = showloading(parent, pos);
        GameObject retryButt = load.transform.Find("RetryButt").gameObject;
        retryButt.SetActive(false);
        UUIEventListener.Get(retryButt).onClick += go =>
        {
            Object.Destroy(load);
            if (retry != null)
                retry(go);
        };
        if (!timeOut)
            return load;
        FrameDelayCall.AddTime(() =>
        {
            BGHttpRequest.cancelRequest(handlerId);
            if (closeOnTimeOut)
            {
                Object.Destroy(load);
                GameIPHONEMessageShowBoard.showBoard(errText);
                return;
            }
            load.transform.Find("Text").GetComponent<Text>().text = errText;
            retryButt.SetActive(true);
        }, TimeOut, load);
        return load;
    }

    /// <summary>
    /// The table's loading overlay; fullScreen makes it cover the whole screen.
    /// </summary>
    public static GameObject showloading2(Transform parent, Vector2 pos, bool fullScreen)
    {
        GameObject load = FPanelHelper.CloneObj(parent, "FPLoading2");
        load.transform.localPosition = pos;
        if (fullScreen)
            FPanelHelper.SetScreenSize(load);
        return load;
    }
}
