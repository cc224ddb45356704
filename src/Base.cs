using UnityEngine;

/// <summary>
/// The kind of device the game runs on, for layout: an iPhone-shaped or iPad-shaped phone or tablet
/// screen, or a desktop.
/// </summary>
public static class Base
{
    public static bool PC
    {
        get { return Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android; }
    }

    public static bool IOS_IPAD
    {
        get { return !PC && (float)Screen.width / Screen.height < 1.5f; }
    }

    public static bool IOS_IPHONE
    {
        get { return !PC && !IOS_IPAD; }
    }
}
