using UnityEngine;

/// <summary>
/// Holds the tab driver released most recently; FPanelLeftDriver reads and replaces it.
/// </summary>
public class FPanelLeft : MonoBehaviour
{
    public FPanelLeftDriver _currentOne;
    public FPanelLeftDriver CurrentOne
    {
        get
        {
            return _currentOne;
        }
        set
        {
            _currentOne = value;
        }
    }
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
