/*
 * Stand-up button: clears the menu panel and sends the stand-up request through the socket handler
 * on the "Socket" object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
//站起按钮
public class BJStandUp : MonoBehaviour { 

	void Start () {
        UUIEventListener.Get(gameObject).onClick += (go) => { OnClick(); };
        FPanelHelper.ButtEnlargeAnim(gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f);
	}
	 public void OnClick(){

		BJGameMenuContral.intance.MovePanel (null);
        // The handler is looked up by name on every click.
        GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>().sendStandUp();
    }
	
}
