using UnityEngine;

/// <summary>
/// The hall's activity panel: it shows the red packet with the activity's text while the config
/// has one (ActivityManager), and hides it otherwise.
/// </summary>
public class HallActiveButtPanel : MonoBehaviour
{
    public class ActiveButtInfo
    {
        public string info;
        public string receiveName;
    }

    public HallRedPackInfo redPackInfo;

    void Start()
    {
        redPackInfo.gameObject.SetActive(ActivityManager.activity != null);
        if (ActivityManager.activity != null)
            redPackInfo.Data(ActivityManager.activity);
    }
}
