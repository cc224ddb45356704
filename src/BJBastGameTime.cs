using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The countdown to the closing of a bust-the-dealer room, as hours, minutes and seconds.
/// </summary>
public class BJBastGameTime : MonoBehaviour
{
    public Text timeText;

    private int leftTime;

    /// <summary>
    /// Both times are the server's clock, in seconds.
    /// </summary>
    public void requireCloseTime(int nowTime, int closeTime)
    {
        leftTime = closeTime - nowTime;
        CancelInvoke("countDown");
        showTime();
        if (leftTime > 0)
            InvokeRepeating("countDown", 1, 1);
    }

    void countDown()
    {
        leftTime--;
        showTime();
        if (leftTime <= 0)
            CancelInvoke("countDown");
    }

    void showTime()
    {
        int t = Mathf.Max(leftTime, 0);
        timeText.text = string.Format("{0:00}:{1:00}:{2:00}", t / 3600, t / 60 % 60, t % 60);
    }
}
