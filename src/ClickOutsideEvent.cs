/*
 * Checks each frame for a new touch or left mouse press, raycasts it through UICamera, and routes
 * any hit to one of two callbacks: OnReceive when the hit collider is this object itself, and
 * InReceive for any other hit. The list of child instance IDs is built on Start and rebuilt before
 * each decision, so children added later are included. AddClickEvent returns the existing
 * component or adds one.
 */
using UnityEngine;

public class ClickOutsideEvent : MonoBehaviour {

	public delegate void callback();
	public delegate void InCalllback();

	//传递回调
	public InCalllback InReceive;
	public callback OnReceive;

	//子物体
	private BetterList<int> childrenId = new BetterList<int> ();

	// Use this for initialization
	void Start () {

		AddChildrenIdList ();
	}

	/// <summary>
	/// 新增点击后续动作的合法对象的Id集合
	/// </summary>
	private void AddChildrenIdList(){

		childrenId.Clear ();

		// Passing true includes inactive children, and the result also contains this object, which
		// is why it is skipped.
		Transform[] children = this.GetComponentsInChildren<Transform> (true);
		foreach( Transform child in children ){
			if( child.gameObject != this.gameObject ){
				childrenId.Add( child.gameObject.GetInstanceID() );
			}
		}
	}

	// Update is called once per frame
	void Update () {
		bool doClick = false;
		// A touch counts only in its Began phase; the mouse branch is checked only when there are
		// no touches.
		if(Input.touchCount>0)
		{
			Touch touchStart = Input.GetTouch(0);
			doClick = ( touchStart.phase == TouchPhase.Began );

		}else if(Input.GetMouseButtonDown(0)){
			doClick = true;
		}
		
		if(doClick)
		{
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);	
			RaycastHit hit;
			//开始点击
			if(UICamera.Raycast(Input.mousePosition, out hit))
			{
				GameObject target = hit.collider.gameObject;
				if( target == null ){
					return;
				}

				AddChildrenIdList();

				// The ID list never holds this object's own ID, so this branch is taken exactly
				// when the hit object is this object.
				if(!childrenId.Contains( target.GetInstanceID() ) && target == this.gameObject )
				{
					//OnReceive
					if( OnReceive != null)
					{
						OnReceive();
					}
				}
				else
				{
					//InReceive
					if(InReceive != null)
					{
						InReceive();
					}
				}
			}
		}
	}

	//建立点击事件
	public static ClickOutsideEvent AddClickEvent(GameObject obj)
	{
		ClickOutsideEvent listener = null;
		if( obj.GetComponent<ClickOutsideEvent>() == null)
		{
			listener = obj.AddComponent<ClickOutsideEvent>();
		}
		else
		{
			listener = obj.GetComponent<ClickOutsideEvent>();
		}
		
		return listener;
	}
}
