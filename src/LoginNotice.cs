/*
 * Hides the notice when either the confirm or the skip button is clicked, subscribing both in
 * Start and removing both on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginNotice : MonoBehaviour
{
    public Text text;
	public EventTriggerListener sure;
	public UUIEventListener skipButt;
	// Use this for initialization
	void Start ()
	{
		sure.onClick += listener;
		skipButt.onClick += listener;

	}

	void OnDestroy()
	{
		sure.onClick -= listener;
		skipButt.onClick -= listener;
	}
	
	void listener (GameObject obj)
	{
		this.gameObject.SetActive(false);
	}
}
