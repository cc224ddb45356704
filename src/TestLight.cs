/*
 * In Awake, when Base.IOS_IPAD is set, it shows the iPad top bar, leave and change buttons and
 * hides the chip purchase, the iPhone options and this object. Otherwise it does the reverse. A
 * click shows the options controller.
 */
using UnityEngine;

public class TestLight : MonoBehaviour {

	public GameObject iPhoneOptionsController;
	public GameObject iPadTopBar;
	public GameObject iPadLeaveButton;
	public GameObject iPadChangeButton;
	public GameObject buyChip;
	static bool ass=true;
	void Awake() {
		if (Base.IOS_IPAD) {
			buyChip.SetActive(false);
			iPhoneOptionsController.SetActive(false);
			iPadTopBar.SetActive(true);
			iPadLeaveButton.SetActive(true);
			iPadChangeButton.SetActive(true);
			gameObject.SetActive(false);
		} else {
			buyChip.SetActive(true);
			iPhoneOptionsController.SetActive(true);
			iPadTopBar.SetActive(false);
			iPadLeaveButton.SetActive(false);
			iPadChangeButton.SetActive(false);
			gameObject.SetActive(true);
		}
	}
	
	void OnClick() {
			iPhoneOptionsController.GetComponent<BJGameOptionsController>().show();
	}
	
}
