// Stand-in for NGUI 2.x's UISlider: a value from 0 to 1; a change is sent as OnSliderChange to its object.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    float mValue = 1f;

    public float sliderValue
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            SendMessage("OnSliderChange", v, SendMessageOptions.DontRequireReceiver);
        }
    }
}
