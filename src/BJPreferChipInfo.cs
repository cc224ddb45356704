/*
 * Countdown button for a limited offer. setCountTimeInfo stores an end time. A one-second timer
 * compares it with the hall's systime and shows the time left. Clicking the button reopens the
 * offer panel held by the game scene or the hall, then hides the button. When time runs out, the
 * panel is destroyed and its reference cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class BJPreferChipInfo : MonoBehaviour
{
    public Text timeTxt;
    int lasttime;   // 最后倒计时时间
    int totaltime;   // 倒计时间

    private void Start()
    {
        UUIEventListener.Get(gameObject).onClick += listener;
    }

    private void listener(GameObject obj)
    {
        if (Global.isInGame())
        {
            if (BJGameSceneManager.intance.PreferValuePanel != null)
            {
                BJGameSceneManager.intance.PreferValuePanel.SetActive(true);
            }
        }
        else if (Global.isInHall())
        {
            if (HallFloatChatMsg.intance.PreferValuePanel != null)
            {
                HallFloatChatMsg.intance.PreferValuePanel.SetActive(true);
            }
        }
        gameObject.SetActive(false);
    }


    public void setCountTimeInfo(int _countTime)
    {
        totaltime = _countTime;

        // Cancels any earlier timer so repeated calls never tick twice. A delay of 0 paints the
        // first value at once.
        CancelInvoke();
        InvokeRepeating("countdown", 0, 1);
    }


    void countdown()
    {
        // totaltime is an absolute end time in systime units, not a duration.
        lasttime = totaltime - Cyrador.Game.HallInfo.instance.systime;
        if (lasttime <= 0)
        {
            CancelInvoke();
            if (Global.isInGame())
            {
                if (BJGameSceneManager.intance.PreferValuePanel != null)
                {
                    Destroy(BJGameSceneManager.intance.PreferValuePanel);
                    BJGameSceneManager.intance.PreferValuePanel = null;
                }
               
            }
            else if (Global.isInHall())
            {
                if (HallFloatChatMsg.intance.PreferValuePanel != null)
                {
                    Destroy(HallFloatChatMsg.intance.PreferValuePanel);
                    HallFloatChatMsg.intance.PreferValuePanel = null;
                }
            }
            lasttime = 0;
            totaltime = 0;
            gameObject.SetActive(false);
        }
        else
        {
            updateTimeShow();
        }
    }

    void updateTimeShow()
    {
        if (lasttime > 0)
        {
            // Above an hour the format is H:MM:SS; for example, 3725 gives "1:02:05". Otherwise it
            // is MM:SS, so 125 gives "02:05", and exactly 3600 gives "60:00".
            if (lasttime > 3600)
            {
                timeTxt.text = "" + lasttime / 60 / 60 + ":" + (lasttime / 60 % 60).ToString("00") + ":" + (lasttime % 60).ToString("00");
            }
            else
            {
                timeTxt.text = "" + (lasttime / 60).ToString("00") + ":" + (lasttime % 60).ToString("00");
            }
        }
    }
}
