/*
 * Plays two particle systems for one seat and, once the second one has stopped, calls the player's
 * animationDone with the seat, type id and split, then destroys its own GameObject. initListener
 * must run first, because it starts both systems and sets the callback.
 */
using UnityEngine;

public class BJParticleSystemCallBack : MonoBehaviour {
	public int seatPos = -1;
	public AnimationDone animationDone;
	public delegate void AnimationDone(int index,int typeid,int split);
	private bool isDone=false;
	
	public ParticleSystem pSystem1;
	public ParticleSystem pSystem2;

	private int TypeId = 0;
	private int Split = 0;


	private void Start() {
	
		isDone=false;
		
	}
	
	void Update () {
		if(!pSystem2.isPlaying && !isDone) {
			animationDone(seatPos,TypeId,Split);
			isDone = true;
			DestroyImmediate(gameObject);
		}
	}
	
	public void initListener(BJGamePlayer gamePlayer,int posIndex,int _typeId = 0,int split = 0) {
		seatPos = posIndex;
		TypeId = _typeId;
		Split = split;
		pSystem1.Play();
		pSystem2.Play();
		animationDone = new AnimationDone(gamePlayer.animationDone);
	}
}
