using UnityEngine;

/// <summary>
///gameover 淡出场景;
///没有用到
/// </summary>
public class BGFadeOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
