using UnityEngine;

public class createTopBar : MonoBehaviour
{
    public GameObject panel;
    public Transform topbar;

	// Use this for initialization
	void Start()
    {
       Transform lTopBar = Instantiate(topbar, new Vector3(0, 0, 0), Quaternion.identity) as Transform;
        // Parent first, so the scale and position below are relative to the panel.
        lTopBar.transform.parent = panel.transform;
        lTopBar.localScale = new Vector3(240, 240, 240);
        lTopBar.localPosition = new Vector3(0, 64, 0);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
