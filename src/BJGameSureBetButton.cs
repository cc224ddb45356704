/*
 * At start, points this object's UIButtonMessage at the GameSceneManager object.
 */
using UnityEngine;

public class BJGameSureBetButton : MonoBehaviour
{
	void Start ()
	{
		this.gameObject.GetComponent<UIButtonMessage>().target = GameObject.Find("GameSceneManager");
	}
}
