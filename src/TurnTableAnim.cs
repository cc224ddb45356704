/*
 * Plays short drop motions on the attached object through SC_Tween. Chip_Anim and Stone_Anim both
 * reset it to a random x in [-75, 75] at y 80, drop it to y 10 in 0.1 s, then settle it by a small
 * random offset; the chip also squashes vertically and the stone gets a random tilt. stoneAnim
 * later straightens it and, after a 0.3 s delay, moves it to the given point while shrinking it to
 * zero. Awake caches the object as target, so every method depends on Awake having run first.
 */
using UnityEngine;
using DG.Tweening;


public class TurnTableAnim : MonoBehaviour {

	GameObject target;

	void Awake () {
		target = gameObject;
		return;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	public void Chip_Anim () { ;
		Vector3 pos1 = new Vector3(Random.Range(-75f, 75f), 80f, 0f);
		target.transform.localPosition = pos1;
		target.transform.localScale = Vector3.one;
		SC_Tween.DOLocalMove (target.transform, new Vector3(pos1.x, 10f, 0f), 0.1f).
		OnComplete(()=>{
			// pos1 is read back after the drop, so it is (x, 10); for example, x 20 settles at x
			// 17 to 23 and y -9 to -6.
			pos1 = target.transform.localPosition;
			SC_Tween.DOScaleY(target.transform, Random.Range(0.4f, 0.7f), 0.15f);		
			Vector3 pos2 = new Vector3(Random.Range( pos1.x - 3f, pos1.x + 3f), Random.Range( pos1.y - 19f, pos1.y - 16f), 0f);
			SC_Tween.DOLocalMove (target.transform, pos2, 0.15f);
		});
		return;
	}


	public void Stone_Anim(){
		Vector3 pos1 = new Vector3(Random.Range(-75f, 75f), 80f, 0f);
		target.transform.localPosition = pos1;
		target.transform.localScale = Vector3.one;
		// The integer overload of Random.Range excludes 80, so the tilt is 30 to 79 degrees.
		target.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, Random.Range(30, 80)));
		SC_Tween.DOLocalMove (target.transform, new Vector3(pos1.x, 10f, 0f), 0.1f)
				.OnComplete(()=>{
			pos1 = target.transform.localPosition;
			Vector3 pos2 = new Vector3(Random.Range( pos1.x - 3f, pos1.x + 3f), Random.Range( pos1.y - 14f, pos1.y - 11f), 0f);
			SC_Tween.DOLocalMove (target.transform, pos2, 0.15f);
		});
		return;
	}

	public void stoneAnim(Vector3 endpos){
		SC_Tween.DORotate(target.transform, Vector3.zero,0.05f, RotateMode.Fast); 
		SC_Tween.DOScale(target.transform,new Vector3(1,1,1),0.05f).OnComplete(() => {     
			// The null checks stop the later steps if the object was destroyed while a tween or
			// the delay was pending.
			if(target == null)
				return;
			FrameDelayCall.AddTime(new FrameDelayCall.DelayCall(()=>{
				if(target == null)
					return;
				SC_Tween.DOLocalMove (target.transform, endpos, 0.2f);
				SC_Tween.DOScale(target.transform,Vector3.zero,0.3f);
			}), 0.3f);
		} );

	}
}
