using UnityEngine;

public class LocalButtonClick : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnPress(bool pressed)
	{
		// Ignores press-down; the release path does nothing more.
		if(pressed)
		{
			return;
		}
 
  
	}

}
