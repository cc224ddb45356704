/*
 * Tracks which of several buttons sharing one FPanelLeft was last released. Awake collects this
 * object's UIButtonPlayAnimation components. On release, a newly chosen button sets its second
 * animation's target to the previous choice's first animation target, then becomes the current
 * one. The log helpers wrap Unity's Debug output.
 */
using UnityEngine;

public class FPanelLeftDriver : MonoBehaviour
{
    public FPanelLeft fPanelLeft;
    public UIButtonPlayAnimation[] uiAnimal;
    
    public UIButtonPlayAnimation[] UiAnimal
    {
        get
        {
            return uiAnimal;
        }
        set
        {
            uiAnimal = value;
        }
    }
    public UICheckbox uiCBox;
    public void Awake()
    {
        // With no such components attached the array is empty and the log shows length 0; OnPress
        // needs at least two entries here and one on the previous choice.
        uiAnimal = GetComponents<UIButtonPlayAnimation>();
        
        if(uiAnimal == null)
        {
            LogI("uiAnimal is null!");
        }else{
            LogI("uiAnimal is not null!" + uiAnimal.Length);
        }
    }
    
    void OnPress(bool pressed)
    {
        if (!pressed)
        {
             // CurrentOne must already be set before the first release of a different button,
             // because the next statement reads its animations.
             if( this.fPanelLeft.CurrentOne != this)
             {
                
                // 將本物件第二個動畫的Target設為上一個選中物件第一個動畫的Target。
                uiAnimal[1].target = fPanelLeft.CurrentOne.uiAnimal[0].target;
                
                LogI("not equal object!");
             }else{
                LogI("equal object!");
             }
             // Set on every release, including a repeat on the same button, so the next different
             // button links to this one.
             fPanelLeft.CurrentOne = this;
        }
    }
    public void OnHover()
    {
        
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    public void LogI(string message)
    {
        Debug.Log(message);
    }
    public void LogW(string message)
    {
        Debug.LogWarning(message);
    }
    public void LogE(string message)
    {
        Debug.LogError(message);
    }
}
