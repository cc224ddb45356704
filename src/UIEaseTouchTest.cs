/*
 * Sets the EasyTouch singleton up for 2D and UI picking, subscribes handlers to its static gesture
 * events in Start, and removes them in OnDestroy. Each gesture, and each click on the _image
 * listener, is written to the Console as an error log so that it stands out.
 */
using UnityEngine;

public class UIEaseTouchTest : MonoBehaviour {

	public UUIEventListener _image;

	// Use this for initialization
	void Start () {
		EasyTouch.instance.enable2D = true;
		EasyTouch.instance.autoSelect = false;
		EasyTouch.instance.enableUIMode = true;
		EasyTouch.instance.pickableLayers2D = 8;

		// Handlers are added to static events; OnDestroy removes them.
		EasyTouch.On_TouchStart +=new EasyTouch.TouchStartHandler(On_TouchStartClick);
		EasyTouch.On_DragStart +=new EasyTouch.DragStartHandler(On_DragStartClick);
		EasyTouch.On_Swipe += new EasyTouch.SwipeHandler(On_SwipeClick);
		EasyTouch.On_SwipeStart +=new EasyTouch.SwipeStartHandler(On_SwipeStartClick);
		EasyTouch.On_SwipeEnd +=new EasyTouch.SwipeEndHandler(On_SwipeEndClick);
		EasyTouch.On_OverUIElement += new EasyTouch.OverUIElementHandler(On_OverUIElementClick);

		// _image has to be assigned in the inspector before Start runs, or this line fails.
		_image.onClick += onClick;
	}

	/// <summary>
	/// Static events outlive this component, so the same handlers are removed here to stop calls
	/// reaching a destroyed object.
	/// </summary>
	void OnDestroy () {
		EasyTouch.On_TouchStart -= On_TouchStartClick;
		EasyTouch.On_DragStart -= On_DragStartClick;
		EasyTouch.On_Swipe -= On_SwipeClick;
		EasyTouch.On_SwipeStart -= On_SwipeStartClick;
		EasyTouch.On_SwipeEnd -= On_SwipeEndClick;
		EasyTouch.On_OverUIElement -= On_OverUIElementClick;
	}

	public void On_OverUIElementClick(Gesture gesture)
	{
		Debug.LogError("On_OverUIElementClick**************" + gesture.swipe);

	}

	public void onClick(GameObject obj)
	{
		// This logs the mask bit for the layer named UI; with UI on its default layer 5, it logs
		// 32.
		Debug.LogError("onClick**************" + (1 << LayerMask.NameToLayer("UI")));
	}
	
	
	private void On_DragStartClick(Gesture gesture)
	{
		// 示例：将该脚本的输出写到Unity的Console中；
		Debug.LogError("On_DragStartClick**************");
	}
	
	private void On_SwipeClick(Gesture gesture)
	{
		// This reports whether the swipe position lies inside _image's RectTransform.
		bool overImage = gesture.IsOverRectTransform(_image.GetComponent<RectTransform>());
		// 示例：将该脚本的输出写到Unity的Console中；
		Debug.LogError("On_SwipeClick**************" + gesture.swipe + "/" + overImage);
	}
	
	private void On_SwipeStartClick(Gesture gesture)
	{
		// 示例：将该脚本的输出写到Unity的Console中；
		Debug.LogError("On_SwipeStartClick**************");
	}
	
	private void On_SwipeEndClick(Gesture gesture)
	{
		// 示例：将该脚本的输出写到Unity的Console中；
		Debug.LogError("On_SwipeEndClick**************");
	}
	
	void On_TouchStartClick(Gesture gesture)
	{
		
		// 示例：将该脚本的输出写到Unity的Console中；
		Debug.LogError("On_TouchStartClick**************");
	}
}
