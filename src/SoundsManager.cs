using UnityEngine;

/// <summary>
/// The game's sounds: each call plays its clip from Resources/Sounds; the table's music loops on a
/// source of its own. Both sources sit on a kept object.
/// </summary>
public static class SoundsManager
{
    private static AudioSource music;
    private static AudioSource effects;

    static AudioClip Load(string clip)
    {
        if (effects == null)
        {
            GameObject go = new GameObject("SoundsManager");
            Object.DontDestroyOnLoad(go);
            music = go.AddComponent<AudioSource>();
            music.loop = true;
            effects = go.AddComponent<AudioSource>();
        }
        return Resources.Load<AudioClip>("Sounds/" + clip);
    }

    static void Play(string clip)
    {
        AudioClip sound = Load(clip);
        effects.PlayOneShot(sound);
    }

    public static void PlayGameBg()
    {
        AudioClip sound = Load("GameBg");
        music.clip = sound;
        music.Play();
    }

    public static void Bet_Down() { Play("Bet_Down"); }
    public static void Start_Game() { Play("Start_Game"); }
    public static void SMALL_NOTICE() { Play("SMALL_NOTICE"); }
    public static void Burst_() { Play("Burst"); }
    public static void FLY_CARD() { Play("FLY_CARD"); }
    public static void FLY_CHIP() { Play("FLY_CHIP"); }
    public static void Player_In() { Play("Player_In"); }
    public static void Player_Bet() { Play("Player_Bet"); }
    public static void Five_Dragon() { Play("Five_Dragon"); }
    public static void Black_Jack() { Play("Black_Jack"); }
    public static void Collect_Pokers() { Play("Collect_Pokers"); }
    public static void ShiledSound() { Play("Shiled"); }
    public static void RewardDowncoinSound() { Play("RewardDowncoin"); }
    public static void RewardDismissSound() { Play("RewardDismiss"); }
    public static void RewardLottoySound() { Play("RewardLottoy"); }
    public static void PlayDiamondDropSound() { Play("DiamondDrop"); }
    public static void GamberduelWin() { Play("GamberduelWin"); }
    public static void GamberduelTie() { Play("GamberduelTie"); }
    public static void GamberduelLose() { Play("GamberduelLose"); }
    public static void CrazyTaskOpenSound() { Play("CrazyTaskOpen"); }
    public static void Tap() { Play("Tap"); }
    public static void PolishCardSound() { Play("PolishCard"); }
    public static void BONUS() { Play("BONUS"); }

    /// <summary>
    /// The sound of an item thrown at a player, by item number.
    /// </summary>
    public static void InteractivePropsSound(int itemIndex) { Play("InteractiveProps_" + itemIndex); }

    /// <summary>
    /// The sound of a VIP level.
    /// </summary>
    public static void vipSound(int vipLevel) { Play("vip_" + vipLevel); }
}
