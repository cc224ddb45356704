/*
 * Sets the UIRoot's manual height from the screen aspect on every Update, in the editor too, and
 * during play turns itself off after two runs.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BJUIRootHelper : MonoBehaviour
{
    int runOnceCount = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        this.GetComponent<UIRoot>().manualHeight = CountManualHeight();
        if (Application.isPlaying)
        {
            runOnceCount++;
            // Awake's call counts as the first run, so the first frame's Update logs the height
            // and disables the component.
            if (runOnceCount == 2)
            {
                Debug.LogWarning("height:" + this.GetComponent<UIRoot>().manualHeight);
                enabled = false;
            }
        }

    }
    void Awake()
    {
        Update();
    }
    public static int CountManualHeight()
    {

        float ratio = ((float)Screen.width) / Screen.height;
        // A 960x640 screen (ratio 1.5) would get 720 from the formula below, so it is pinned to
        // 640.
        if (Screen.height == 640 && Screen.width == 960)
        {
            return 640;
        }
        float mitalandscapeRatio = 1.775f;
        float mitaSquareRatio = 4f / 3f;
        int height = 640;
        if (ratio < mitalandscapeRatio)
        {
            // Linear from 640 at ratio 1.775 up to 768 at 4:3, so 1024x768 gives 768; wider
            // screens keep 640.
            height = Mathf.RoundToInt(640 + (768 - 640) * (mitalandscapeRatio - ratio) / (mitalandscapeRatio - mitaSquareRatio));
        }
        return height;

    }
}
