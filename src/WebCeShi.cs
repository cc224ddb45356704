using UnityEngine;

/// <summary>
/// Button handler that points the HTTP client at either the test or the live game server.
/// </summary>
public class WebCeShi : MonoBehaviour
{
    public enum WebServer
    {
        Neiweb,
        Waiweb
    }
    public WebServer webButton;


	// Use this for initialization
	void  Start (){
	
	}
	
	// Update is called once per frame
	void  Update (){
	
	}

    public void OnClick()
    {
        // Changes the global Configs.HttpServerUrl and the URLs built from it; only requests made
        // after the click use the new address.
        switch (webButton)
        {
            case WebServer.Neiweb:
        Configs.HttpServerUrl = "http://test.gameserver.example";
                break;
            case WebServer.Waiweb:
                Configs.HttpServerUrl = "http://live.gameserver.example";
                break;
        }
        Configs.HttpServerQQUrl = Configs.HttpServerUrl + "/tencent/mobile/mobile.php?";
        Configs.HttpServerSinaWeiBoUrl = Configs.HttpServerUrl + "/weibo/mobile.php?";
        Configs.HttpServerAvatarUrl1 = Configs.HttpServerUrl + "/main/avatar.php?id=";
        Configs.HttpServerAvatarUrl = Configs.HttpServerUrl + "/main/avataragent.php?id=";
        Configs.HttpServerAvatarUrlUid = Configs.HttpServerUrl + "/main/avatar.php?uid=";
        Configs.UserInfo = Configs.HttpServerUrl + "/main/personal.php";
    }

       
}
