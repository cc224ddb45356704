/*
 * Turns a horizontal drag on its object into a one-step change of Global.list_currentIndex, and
 * turns a click with no drag into loading the scene named by Global.list_go_name.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	private bool isLeft;
	private bool isOnDrag;
	private bool isRight;
	private bool isTouch;

	private void OnDrag (Vector2 delta)
	{

		// Only the first drag event of a touch sets the direction, because isTouch stays true
		// until OnPress clears it.
		if(!isTouch){
			if(delta.x > 0.5){
				isRight=true;
				isOnDrag=true;

			}else if(delta.x < -0.5){
				isLeft=true;
				isOnDrag=true;


			}
			isTouch=true;
			
		}
		

	}
	
	private void OnPress ()
	{
		
		// A left drag moves to the next item and a right drag moves back. With list_count 3 the
		// index stays in 0..3.
		if(Global.list_currentIndex < Global.list_count && isLeft)
		{
			Global.list_currentIndex++;
			
		}
		if(Global.list_currentIndex > 0 && isRight){
			Global.list_currentIndex--;
			
		}
		isTouch = false;
		isLeft=false;
		isRight=false;
		Debug.Log(Global.list_currentIndex);
		
	}

	void Update () {
	    
	}

	void OnClick(){
		// A click that follows a drag does not load the scene and only clears the flag.
		if(!isOnDrag)
			Application.LoadLevel(Global.list_go_name);
		else
			isOnDrag=false;
	}
}
