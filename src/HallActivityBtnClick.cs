/*
 * Hides the assigned activity indicator at start if one is set; clicks do nothing.
 */
using UnityEngine;

	public class HallActivityBtnClick : MonoBehaviour {

	public GameObject actnum;
	
	// Use this for initialization
	void Start () {
		if (actnum == null) {
			return;
		}
		actnum.SetActive (false);
	}
	void OnClick(){
		
	}
	
}
