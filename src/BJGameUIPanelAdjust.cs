using UnityEngine;

public class BJGameUIPanelAdjust : MonoBehaviour
{

	
	void Awake()
	{
		// On iPad only, the panel is moved to local Y -64.
		if (Base.IOS_IPAD) {
			Vector3 pos = this.transform.localPosition;
			pos.y = -64;
			transform.localPosition = pos;
		}
	}

	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
