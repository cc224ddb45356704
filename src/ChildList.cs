/*
 * Turns off this list item's box collider each frame when its local y plus its parent's local y
 * falls outside the parent panel's clipped height, centred on ListPositionY.
 */
using UnityEngine;

public class childList : MonoBehaviour {
	public float ListPositionY ;
	
	void Start () {
		
	}
	

	void Update () {
 
		// Example: clip height 400 and ListPositionY 0 give bounds of -200 and 200; a summed y of
		// 250 disables the collider, while exactly 200 keeps it enabled because the tests are
		// strict.
		if(gameObject.transform.localPosition.y + gameObject.transform.parent.localPosition.y > gameObject.transform.parent.GetComponent<UIPanel>().clipRange.w/2 + ListPositionY || gameObject.transform.localPosition.y+gameObject.transform.parent.localPosition.y < ListPositionY-gameObject.transform.parent.GetComponent<UIPanel>().clipRange.w/2)
		{
			gameObject.GetComponent<BoxCollider>().enabled = false ;
		}else{
			gameObject.GetComponent<BoxCollider>().enabled = true ;
		}
	}
}
