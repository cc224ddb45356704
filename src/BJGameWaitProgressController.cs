/*
 * Drains a fill image from full (1) down to half (0.5) over the seconds left, then hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BJGameWaitProgressController : MonoBehaviour
{
    public Image timeSlider;
    public float step;
    private float currentTime;
    private float maxTime = 15f;
    private bool isStartCount;
    public float timeDetal;

    public const float max = 1f;
    public const float min = 0.5f;

    void Start()
    {
        timeSlider.enabled = false;
        timeSlider.fillAmount = min;
    }

    public void startCount(int inMaxTime, int inCurrentTime)
    {
        timeSlider.enabled = true;
        timeSlider.fillAmount = max;
        maxTime = inMaxTime;
        currentTime = inCurrentTime;

		// The rate spreads the 0.5 of fill over maxTime minus currentTime seconds. For example,
		// max 15 and current 5 gives 0.5 / 10 = 0.05 per second.
		timeDetal = (max - min) / (maxTime - currentTime);
        isStartCount = true;
    }

    public void Update()
    {
        if (isStartCount)
        {
			step = Time.deltaTime * timeDetal;
            timeSlider.fillAmount -= step;

			// Stops once the fill reaches 0.5; the last frame's step may carry it slightly below.
			if(timeSlider.fillAmount <= min)
			{
				isStartCount = false;
				doneAnimation();
			}
        }
    }

    public void doneAnimation()
    {
        timeSlider.enabled = false;
    }

}
