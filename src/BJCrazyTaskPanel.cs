using UnityEngine;
using UnityEngine.UI;
using Cyrador.Game;

/// <summary>
/// The crazy task of the table: its panel shows while the task is open, with the time left until it
/// closes; a task not yet open is shown when its opening time comes.
/// </summary>
public class BJCrazyTaskPanel : MonoBehaviour
{
    public static BJCrazyTaskPanel intance = null;

    public GameObject taskPanel;
    public Text timeText;

    private int closeTime;

    void Awake()
    {
        intance = this;
    }

    /// <summary>
    /// open is 1 while the task runs; the times are the server's clock, in seconds.
    /// </summary>
    public void SetOpenTime(int open, int opentime, int closetime)
    {
        closeTime = closetime;
        CancelInvoke();
        taskPanel.SetActive(false);
        if (open == 1)
            openTask();
        else if (opentime > HallInfo.instance.systime)
            Invoke("openTask", opentime - HallInfo.instance.systime);
    }

    void openTask()
    {
        taskPanel.SetActive(true);
        showTime();
        InvokeRepeating("showTime", 1, 1);
    }

    void showTime()
    {
        int left = closeTime - HallInfo.instance.systime;
        if (left <= 0)
        {
            CancelInvoke("showTime");
            taskPanel.SetActive(false);
            return;
        }
        timeText.text = string.Format("{0:00}:{1:00}:{2:00}", left / 3600, left / 60 % 60, left % 60);
    }
}
