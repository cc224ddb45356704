/*
 * Pulses a UISprite by scaling it between scaleMin and 1 at scaleStep per second. After 100 frames
 * it hides the sprite and destroys the object one second later.
 */
using UnityEngine;

public class GameSitDownEffect : MonoBehaviour {
	public enum Status {
		MAX_TO_MIN = 0 ,MIN_TO_MAX  = 1
		
	}
	
	public const int MAX_FRAME = 100;
	public int currentFrameIndex = 0;
	public bool isShowEffect = false;
	
	private Status status;
	
	public float scaleMin = 0.7f;
	public float scaleStep = 1.5f;
	
	public float currentScale = 1.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void showEffect(bool isShow){
		if(isShow){
			showEffect();
		}else{
			hideEffect();
		}
	}
	
	public void showEffect() {
		gameObject.GetComponent<UISprite>().enabled = true;
		isShowEffect = true;
		status = Status.MAX_TO_MIN;
		currentScale = 1.0f;
	}
	
	public void hideEffect() {
		isShowEffect = false;
		gameObject.GetComponent<UISprite>().enabled = false;
		Destroy(gameObject,1.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (isShowEffect) {
			if (status == Status.MAX_TO_MIN) {
				// At 60 frames per second the scale drops by about 0.025 per frame, so going from
				// 1 down to 0.7 takes about 12 frames.
				currentScale -= scaleStep*Time.deltaTime;
				if (currentScale < scaleMin) {
					status = Status.MIN_TO_MAX;
				}
			} else {
				currentScale += scaleStep*Time.deltaTime;
				if (currentScale > 1.0f) {
					status = Status.MAX_TO_MIN;
				}
			}
			
			transform.localScale = new Vector3(121*currentScale,125*currentScale, 0);
			currentFrameIndex++;
			
			if (currentFrameIndex > MAX_FRAME) {
				hideEffect();
			}
		}
		
	}
}
