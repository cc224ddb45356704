using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tools for the scenes' objects and for the device's identity in login requests.
/// </summary>
public static class BGTools
{
    /// <summary>
    /// The first object named name anywhere under root, or null.
    /// </summary>
    public static GameObject FindChild(GameObject root, string name)
    {
        foreach (Transform child in root.transform)
        {
            if (child.name == name)
                return child.gameObject;
            GameObject found = FindChild(child.gameObject, name);
            if (found != null)
                return found;
        }
        return null;
    }

    public static string GetDeviceModel()
    {
        return SystemInfo.deviceModel;
    }

    public static string GetDeviceID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// The hardware address of the first network interface that has one.
    /// </summary>
    public static string GetMacAddress()
    {
        foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
        {
            string mac = nic.GetPhysicalAddress().ToString();
            if (mac.Length > 0)
                return mac;
        }
        return string.Empty;
    }

    /// <summary>
    /// The push notification token: empty, as no push service registers this device.
    /// </summary>
    public static string GetToken()
    {
        return string.Empty;
    }

    /// <summary>
    /// Slides a panel from one anchored position to another.
    /// </summary>
    public static void MoveYPanel(RectTransform panel, Vector2 from, Vector2 to, float duration)
    {
        panel.anchoredPosition = from;
        SC_Tween.DOLocalMove(panel, to, duration);
    }

    /// <summary>
    /// Lights a tab (selected) or dims it: its texts and images take the colour, and its "select"
    /// mark shows only while it is selected.
    /// </summary>
    public static void changeButtUI(Transform butt, bool selected, Color color)
    {
        foreach (Graphic graphic in butt.GetComponentsInChildren<Graphic>(true))
            graphic.color = color;
        butt.Find("select").gameObject.SetActive(selected);
    }
}
