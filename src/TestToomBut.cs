/*
 * Clicking this object selects blackjack and enters the Gamblers Duel room through RoomData.
 */
using UnityEngine;

public class TestToomBut : MonoBehaviour {

	void Start () {
		UUIEventListener.Get(gameObject).onClick += ClickRoom;
	}

	void ClickRoom(GameObject obj) {
		GameTypeScript._gameType = GameTypeScript.GameType.blackjack;
		RoomData.EnterGamblersDuelRoom();
	}
}
