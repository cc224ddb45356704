using UnityEngine;

/// <summary>
/// The hall's owner of the bankrupt offer panel, and the scene the chat is in (the hall, or a game
/// once Global.goTo*Game has run).
/// </summary>
public class HallFloatChatMsg : MonoBehaviour
{
    public enum GameScene
    {
        hall,
        game
    }

    public static GameScene _currGameScene = GameScene.hall;

    public static HallFloatChatMsg intance = null;

    /// <summary>
    /// The offer panel opened in the hall, while it is kept for its small chip button.
    /// </summary>
    public GameObject PreferValuePanel { get; set; }

    void Awake()
    {
        intance = this;
    }

    void OnDestroy()
    {
        if (intance == this)
            intance = null;
    }
}
