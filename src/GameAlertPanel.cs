/*
 * Shows a modal message box from the BJGameAlertPanel prefab and runs a callback when OK is
 * clicked, then destroys the box. The static gameAlertPanel holds the latest box. The click
 * listener is attached only while the panel is enabled.
 */
using UnityEngine;

public class GameAlertPanel : MonoBehaviour {
	
	public delegate void OkButtonCallBack();
	
	public UISysFontLabel messageLabel;
    public OkButtonCallBack okButtonCallBack;
	public UIButtonHelper okButtonHelper;
	public static GameObject gameAlertPanel = null;
	
	public void initDelegate(OkButtonCallBack callback) {
		okButtonCallBack = callback;
	}
	
	void OnEnable() {
		okButtonHelper.clickListener += OnOkButtonClick;
	}
	
	void OnDisable() {
		okButtonHelper.clickListener -= OnOkButtonClick;
	}
	
	public void OnOkButtonClick() {
		// Cleared first, so an alert that the callback opens stays tracked.
		gameAlertPanel = null;
		okButtonCallBack();
		DestroyImmediate(this.gameObject);
	}
	
	/// <summary>
	/// Each call loads and places a new box under Anchor at z -50 with an opening tween, then sets
	/// its callback and text.
	/// </summary>
	public static void showAlertBox(string messageStr,OkButtonCallBack callback) {
		gameAlertPanel = Instantiate(Resources.Load("BJGameAlertPanel", typeof (GameObject))) as GameObject;
		gameAlertPanel.transform.parent = GameObject.Find("Anchor").transform;
		TweenFunc.OpenDaskAnimation(gameAlertPanel, 0.3f,0.8f);
		gameAlertPanel.transform.localPosition = new Vector3(0f,0f,-50);
		gameAlertPanel.GetComponent<GameAlertPanel>().initDelegate(callback);
		gameAlertPanel.GetComponent<GameAlertPanel>().messageLabel.Text = messageStr;
	}
}
