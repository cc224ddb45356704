/*
 * Static helpers for changing scenes and for the list paging state that Move reads and changes.
 * goToHall, goToLogin and goToloadScene load a scene by name through Application.LoadLevel. The
 * three game-entry methods load no scene: each removes a "Mouse Gestures" object if one exists,
 * marks HallFloatChatMsg's current scene as game and broadcasts an event. isInGame and isInHall
 * work out where the player is by looking for named scene objects.
 */
using UnityEngine;
using System;

public static class Global{
	public static GameObject ListPanel;
	/// <summary>
	/// Upper bound for list_currentIndex; Move lets the index go from 0 up to and including this
	/// value.
	/// </summary>
	public static int list_count;
	public static int list_currentIndex;
	public static int list_offset;
	/// <summary>
	/// Scene name that Move loads when its object is clicked without a drag.
	/// </summary>
	public static string list_go_name;

	public static bool isBanker(){
		// Returns false in every case.
		return false;
	}

	public static void reloadUserInfo(){
		WebLoginManager.instance.getServerXML ();
	}
	public static bool isInGame(){
		// GameObject.Find returns null when no active object has that name, so this is true only
		// while the object exists.
		return GameObject.Find("GameSceneManager")!=null;
	}
	public static bool isInHall(){
		// The path form matches a HallPanel object that is a child of SCGUI.
		return GameObject.Find("SCGUI/HallPanel")!=null;
	}
	public static void goToHall(){
        Debuger.LogError("goToHall*******************");

        Application.LoadLevel ("Hall");

		// The server XML is fetched again only when new_user_login is 0.
		if (UserData.new_user_login == 0) {
				WebLoginManager.instance.getServerXML(); // 初始化登陆接口。
        }
	}

	public static void goToLogin(){
		
		float startTime = Time.realtimeSinceStartup;
		
		
		Debuger.Log ("goToLogin");
		System.GC.Collect();
		Application.LoadLevel ("Login");
		// Logs the real time elapsed since startTime, which includes the forced garbage
		// collection.
		Debuger.Log ("goToLoginFinish"+(Time.realtimeSinceStartup-startTime));
	}

	public static void goToloadScene(){
		Debuger.LogError ("loadScene");
		Application.LoadLevel("loadScene");
	}

	public static void goToGame(){

		// Find runs twice, once to test and once to get the object to destroy.
		if(GameObject.Find("Mouse Gestures")!=null)
			UnityEngine.Object.Destroy(GameObject.Find("Mouse Gestures"));

		Debuger.Log ("goToGame");
		System.GC.Collect();
		HallFloatChatMsg._currGameScene = HallFloatChatMsg.GameScene.game;
		API.Broadcast ("ComEvent::GAME_SOCKET_ENRERGAME");
	}
	public static void goToBaccGame(){
				
		if(GameObject.Find("Mouse Gestures")!=null)
			UnityEngine.Object.Destroy(GameObject.Find("Mouse Gestures"));

		Debuger.LogError ("进入游戏场景中");
		System.GC.Collect();
		
		HallFloatChatMsg._currGameScene = HallFloatChatMsg.GameScene.game;
		API.Broadcast ("ComEvent::GAME_SOCKET_ENRERGAME");


	}

	public static void goToBastGame(){


		 if(GameObject.Find("Mouse Gestures")!=null)
		     UnityEngine.Object.Destroy(GameObject.Find("Mouse Gestures"));



		Debuger.Log ("goToBastGame");

		HallFloatChatMsg._currGameScene = HallFloatChatMsg.GameScene.game;
		API.Broadcast ("ComEvent::GAME_SOCKET_ENRERGAME");

	}

}
