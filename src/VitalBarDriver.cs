using UnityEngine;

public class VitalBarDriver : MonoBehaviour {
    public VitalBar vbar;
    public int curValue;
    public int maxValue;
    public bool isDisplayText;
    public string str;
	float barValue;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    void OnClick()
    {
        // Each click adds curValue/maxValue, so 25 and 100 add 0.25; VitalBar clamps what it shows
        // at 1.
        barValue += (float)curValue / maxValue ;
            vbar.UpdateDisplay(barValue, isDisplayText);
    }
    
}
