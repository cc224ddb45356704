/*
 * Slides the object between two local y positions on each release, alternating through opened,
 * with targets that depend on the device type.
 */
using UnityEngine;

public class LoginProducerClick : MonoBehaviour {
	private bool opened;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		void OnPress(bool pressed)
		{
		if(pressed)
		{
			return;
		}
 		iTween.Resume (this.gameObject);
		// iTween.Defaults.isLocal is global, so it is switched on only around these MoveTo calls
		// and set back to false afterwards.
		iTween.Defaults.isLocal = true;
        if(opened){
          if(Base.IOS_IPHONE){
            iTween.MoveTo (this.gameObject, new Vector3(this.gameObject.transform.localPosition.x, -554f, -5f), 1f);
          }else if(Base.IOS_IPAD||Base.PC){
            iTween.MoveTo (this.gameObject, new Vector3(this.gameObject.transform.localPosition.x, -730f, 0f), 1f);
          }
            
        }else{
         if(Base.IOS_IPHONE){
              iTween.MoveTo (this.gameObject, new Vector3(this.gameObject.transform.localPosition.x, -56f, -5f), 1f);
          }else if(Base.IOS_IPAD||Base.PC){
              iTween.MoveTo (this.gameObject, new Vector3(this.gameObject.transform.localPosition.x, -110f, 0f), 1f);
          }
          }
	 
		iTween.Defaults.isLocal = false;
        // Flips even on a device matching neither branch, where no move was issued.
        opened = !opened;
  
	}
}
