using UnityEngine;

/// <summary>
/// Click handlers for the use, send and close buttons; the first two only write to the log.
/// </summary>
public class FPanelMain : MonoBehaviour
{

    private void FPanel_use_btOnClick()
    {
        Debug.Log("FPanel_use_btOnClick");
    }

    private void FPanel_send_btOnClick()
    {
        Debug.Log("FPanel_send_btOnClick");
    }

    private void FPanel_close_btOnClick()
    {
        gameObject.SetActive(false);
    }
	// Use this for initialization
	void Start () {
	
	}
    
	// Update is called once per frame
	void Update () {
	    
	}
}
