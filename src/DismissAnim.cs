/*
 * Plays a dismissal: moves the object to a target position, shrinks the base, shows the separator,
 * then calls back and destroys the object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

//背景的解散动画
public class DismissAnim : MonoBehaviour
{
	//底盘
	public Image footBg;
	//分割符
	public Image splitBg;

	GameObject target;

	void  Awake()
	{
		target = gameObject;
	}

	void Start ()
	{
		splitBg.gameObject.SetActive(false);
	}

	public delegate void isFinished();

	public void MoveDismissAnim(Vector3 ToPos,float duation,DismissAnim.isFinished _isFinished)
	{
		// The try only covers setting up the first tween. Exceptions inside the later callbacks
		// happen after it has exited.
		try{

			target.transform.DOLocalMove (ToPos,duation,false).OnComplete (() => {

				FrameDelayCall.AddTime (()=>{

					// Unity's == also reports a destroyed object as null, so these checks stop the
					// chain if the object is removed during a delay.
					if(target == null){
						return ;
					}

					footBg.transform.DOScale(new Vector3 (0.8f,0.8f,0.8f), 0.01f).OnComplete (() => {

						splitBg.gameObject.SetActive(true);
							FrameDelayCall.AddTime (()=>{
								if(target == null){
									return ;
								}
								if(_isFinished != null){
									_isFinished();
								}
								Destroy (target);
							}, 0.4f);
					});

				}, 0.3f);
			});//向上底盘动画

		}catch(System.Exception ex){
			Debug.LogError("---------捕捉异常-------"+ex.ToString());
		}
	}
}
