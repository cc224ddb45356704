/*
 * Handles press-down on the help button and picks a layout by device. On iPhone, every press loads
 * a new panel from Resources and places it under Panel. On iPad or PC, presses toggle a single
 * clone of helppanel.
 */
using UnityEngine;

public class LoginHelpBtnClick : MonoBehaviour
{

/// <summary>
/// Static, so the toggled clone is shared by every instance of this script; the local of the same
/// name in the iPhone branch does not touch it.
/// </summary>
private static GameObject inst = null;
public GameObject helppanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
void deleteGameobject(){
    DestroyImmediate(helppanel);
}
void OnPress(bool pressed){
    if(!pressed)
      return;
    //触发帮助面板
    if(Base.IOS_IPHONE){
        var inst = Instantiate(Resources.Load("Profabs/FunctionPanel-IOS-Bjl/FPanel-Help") as GameObject);
        inst.transform.parent = GameObject.Find("Panel").transform; 
        inst.transform.localScale = new Vector3(1f, 1f, 1f);  
        inst.transform.localPosition = new Vector3(FPanelHelper.scrW(), 0f, -200f);
    }else if(Base.IOS_IPAD||Base.PC){
        if(enabled){
        
        print("presss!!!");
        // Uses Unity's object truth test, so a clone that was destroyed elsewhere also counts as
        // absent.
        if (inst) {
            Destroy(inst);
            inst = null;
        } else {
            inst = Instantiate(helppanel);
            inst.transform.parent = transform.parent;
            inst.transform.localPosition = new Vector3(0f, 0, -20f);
            inst.transform.localScale = new Vector3(1f, 1f, 1f); 
            
        }
      }
    }

}

}
