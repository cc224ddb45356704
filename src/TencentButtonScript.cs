/*
 * Subscribes a click handler on its EventTriggerListener at start that calls the plugin login, and
 * removes it on destroy.
 */
using UnityEngine;
 
public class TencentButtonScript :MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		gameObject.GetComponent<EventTriggerListener>().onClick += listener;
	}
	
	void OnDestroy()
	{
		
		gameObject.GetComponent<EventTriggerListener>().onClick -= listener;
	}
	
	void listener (GameObject obj){
	 QQPlugin.login();

	}
}
