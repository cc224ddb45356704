/*
 * Opens a server page in AppCenter, passing the current session key as its sk query parameter.
 */
using System;
using pt.easyads;
using UnityEngine;

public class ActiveCenter : MonoBehaviour
{

	public void CommentUrl()
	{
		string url = Configs.HttpServerUrl + "/mobile/html5/index.php?sk=" + UserData.sessionKey;
		Debug.Log(Configs.HttpServerUrl + "/mobile/html5/index.php");
		AppCenter.show(url);
	}

}
