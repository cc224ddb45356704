using UnityEngine;

public class VitalBar : MonoBehaviour {
	
	public UILabel _Label;
    private UISlider _slider;
	
	#region LifeCircle
	private void Awake() {
		// Without a UISlider on this object, UpdateDisplay leaves the bar alone and only sets the
		// label.
		_slider = gameObject.GetComponent<UISlider>();
		if (_slider == null) { return; }
	}
	
	
	private void Start() {
		// Starts the bar empty, with the label showing 0/100.
		UpdateDisplay(0, false);
	}
	#endregion

	//Function: use slider, only input x
	//Parameters:
	//		x: value of slider slider
	//Return: none
	public void UpdateDisplay(float x) {	
		// Clamps to the slider's 0 to 1 range.
		if (x < 0f) { x = 0; }
		else if (x > 1f) { x = 1; }
	 
		
		if (_slider != null) {
			_slider.sliderValue = x; // change NGUI UIslider slide position
	 
		}
	}
	
	//Function: use slider and lable, input x and isDisplayText, not input string, 0/100
	//Parameters:
	//		x: value of slider slider
	//		isDisplayText: display lable or not
	//Return: none
	public void UpdateDisplay(float x, bool isDisplayText) {
		UpdateDisplay(x);
		
		// Clamped again because the call above cannot change this local x.
		if (x < 0f) { x = 0; }
		else if (x > 1f) { x = 1; }

		
		if (isDisplayText && _Label != null) {
			// Truncates to a whole percent, so 0.456 shows 45/100.
			_Label.text = ((int)(x * 100)) + "/100";
		}
 
	}

	//Function: use slider and lable, input x and isDisplayText and string
	//Parameters:
	//		x: value of slider slider
	//		isDisplayText: display lable or not
	//		str: text want to output on lable
	//Return: none
	public void UpdateDisplay(float x, bool isDisplayText, string str) {
		UpdateDisplay(x);
		if (x < 0f) { x = 0; }
		else if (x > 1f) { x = 1; }
		
		// An empty str keeps the previous label text.
		if (isDisplayText && str != string.Empty && _Label != null) {
			_Label.text = str;
		}
 
	}

	private void OnSliderChange() {
 
		 
	}
}
