using UnityEngine;

public class LoginHomeFb : MonoBehaviour {
    private int count;
	// Use this for initialization
	void Start () {
	
	}
	
	/** OnClick is called when the user has clicked on a control that is setup
     *  to send an
     *        event. This is similar to
     * NotifyOnClick and achives the same effect.
     */
    void OnClick() {
        // count advances once per click: both logs show the same count.
        NGUIDebug.Log("OnClick facebook Button! count=" + count);
        Debug.Log("OnClick facebook Button! count=" + count++);
        Destroy(GameObject.Find("Label1"));
    }
}
