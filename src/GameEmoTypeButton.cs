/*
 * On press release, invokes clicked with this button's index, which stays -1 unless assigned.
 */
using UnityEngine;

public class GameEmoTypeButton : MonoBehaviour {

    public delegate void Clicked(int index);
    public Clicked clicked;

    public int index = -1;
	// Use this for initialization
	void Start () {
	
	}
	
    void OnPress(bool pressed)
    {
        if (pressed)
        {
            return;
        }
        clicked(index);
    }

}
