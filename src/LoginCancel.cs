using UnityEngine;
using UnityEngine.UI;

public class LoginCancel : MonoBehaviour {
    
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
		// Acts on release only and needs an object named LoginSceneManager in the scene.
		GameObject.Find("LoginSceneManager").GetComponent<LoginSceneManager>().cancelLogin(null);
	}
}
