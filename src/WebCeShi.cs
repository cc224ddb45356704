using UnityEngine;

/// <summary>
/// Button handler that points the HTTP client at either the test or the live game server.
/// </summary>
public class WebCeShi : MonoBehaviour
{
    public enum tt
    {
        Neiweb,
        Waiweb
    }
    public tt webButton;


	// Use this for initialization
	void  Start (){
	
	}
	
	// Update is called once per frame
	void  Update (){
	
	}

    public void OnClick()
    {
        // Changes the global Configs.HttpServerUrl; only requests made after the click use the new
        // address.
        switch (webButton)
        {
            case tt.Neiweb:
        Configs.HttpServerUrl = "http://test.gameserver.example";
                break;
            case tt.Waiweb:
                Configs.HttpServerUrl = "http://live.gameserver.example";
                break;
        }
    }

       
}
