using UnityEngine;

public class InputLineWidthController : MonoBehaviour
{
    public UITextList _uiTextList;

    void Awake()
    {   
    }
    
	// Use this for initialization
	void Start () {
	    if(_uiTextList != null)
        {
            // Matches the label's wrap width to the list's maxWidth, truncated to whole pixels.
            _uiTextList.textLabel.lineWidth = (int)_uiTextList.maxWidth;
        }   
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
