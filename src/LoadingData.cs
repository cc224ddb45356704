/*
 * Fills a loading bar from 0 to 100 percent over six seconds, ticking every 0.02 seconds, then
 * reveals the cancel button. The bar reads 100% until the first tick.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LoadingData : MonoBehaviour
{
    public GameObject[] roomtypeObj;
    public Text num;
    public Image progress;

    private float totaltime = 6.0f;
    float currtime = 0;

    public GameObject cancleButt;

    private float steptime = 0.02f;

    GameObject target;
    void Start()
    {
        target = this.gameObject;
        StartProgress();
    }

    void click(GameObject obj) 
    {
    
    }
    /// <summary>
    /// 开始进度条
    /// </summary>
    void StartProgress()
    {

        progress.fillAmount = 1.0f;
        num.text = "100%";

        FrameDelayCall.AddTime(()=> {

            // OnDestroy clears target, which stops both the delayed start and the repeating count.
            if(target != null)
            {
                InvokeRepeating("count", 0, steptime);
            }
        }, 0.01f);

        
    }

    void count()
    {
        if (target == null)
        {
            CancelInvoke();
            return;
        }
        // Each of about 300 ticks adds 0.02; after 150 ticks the fill is 0.5 and the label reads
        // 50%.
        currtime += steptime;
        progress.fillAmount = currtime / totaltime;
        num.text = Mathf.FloorToInt(progress.fillAmount * 100) + "%";
        if (currtime >= totaltime)
        {
            cancleButt.SetActive(true);
            this.CancelInvoke();
        }
        
    }

    void OnDestroy()
    {
        target = null;
    }
}
