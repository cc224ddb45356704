/*
 * Attaches a per-object click hook: ButtEvent adds the component if needed and returns it, and
 * OnClick hands the owning GameObject to the click delegate.
 */
using UnityEngine;

public class ButttonEventListener : MonoBehaviour {

	public delegate void OnClickButtEvent(GameObject obj);
	
	//传递回调
	public OnClickButtEvent click;

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnClick()
	{
		// With no delegate assigned, a click does nothing.
		if( click != null)
		{
			click(gameObject);
		}
	}

	public static ButttonEventListener ButtEvent(GameObject obj)
	{
		if( obj.GetComponent<ButttonEventListener>() == null)
		{
			obj.AddComponent<ButttonEventListener>();
		}
		return obj.GetComponent<ButttonEventListener>();

	}
}
