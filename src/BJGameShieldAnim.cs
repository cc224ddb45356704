/*
 * Pops the shield image from zero to 1.2 scale in 0.2 seconds when the object starts. After a
 * FrameDelayCall wait of 5 it settles to normal size in 0.02 seconds, and after an AddTime wait of
 * 2 it destroys the whole object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BJGameShieldAnim : MonoBehaviour
{
	public Image shieldImage;

	private GameObject target;
	
	void Awake()
	{
		target = gameObject;
	}
	
	void Start ()
	{
		Anim();
	}
	
	private void Anim()
	{
		shieldImage.transform.localScale = Vector3.zero;
		shieldImage.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(
			() =>
			{
				// Each stage checks target because the object may already be destroyed when a
				// tween or delayed call fires.
				if (target == null)
				{
					return;
				}
			
				FrameDelayCall.Add(
					() =>
					{
						if (target == null)
						{
							return;
						}
				
						shieldImage.transform.DOScale(Vector3.one, 0.02f).OnComplete(
							 () =>
							 {
								 FrameDelayCall.AddTime(
									 () =>
									 {
										 if (target == null)
										 {
											 return;
										 }
								     
										 Destroy(target);
									 },
									 2
									 );
							 });
					},
					5);
			});
	}
}
