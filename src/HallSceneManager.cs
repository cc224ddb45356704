using UnityEngine;

/// <summary>
/// The hall scene's script: with it the chat is back in the hall.
/// </summary>
public class HallSceneManager : MonoBehaviour
{
    /// <summary>
    /// Set when the player left a bust-the-dealer room for the hall; cleared when entering one
    /// failed.
    /// </summary>
    public static bool is_MoveBastRoom;

    void Awake()
    {
        HallFloatChatMsg._currGameScene = HallFloatChatMsg.GameScene.hall;
    }
}
