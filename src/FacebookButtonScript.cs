/*
 * Wires the EventTriggerListener click to the plugin login, adds a press scale animation, and
 * unsubscribes on destroy.
 */
using UnityEngine;

public class FacebookButtonScript : MonoBehaviour 
{
	void Start () 
	{
		gameObject.GetComponent<EventTriggerListener>().onClick += listener;
		FPanelHelper.ButtEnlargeAnim(gameObject, new Vector3(0.95f, 0.95f, 0.95f), 0.07f);
	}
	
	void OnDestroy()
	{
		
		gameObject.GetComponent<EventTriggerListener>().onClick -= listener;
	}
	
	void listener (GameObject obj){
		FacebookPlugin.login();
	}
}
