using UnityEngine;

public class VerBundle : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		//version
		if(GetComponent<UILabel>() != null){
          // With a UILabel present, the text is "Ver " followed by Configs.version, and the method
          // returns here.
          GetComponent<UILabel>().Text = "Ver "+Configs.version;
          return;
		}
		// Without a UILabel the text goes to the system-font label, in the language the game names
		// (zh_TW, en_US, zh_CN); any other language leaves the text unchanged.
		if (Localization.instance.currentLanguage=="zh_TW") {
			GetComponent<UISysFontLabel>().Text = "BlackJack(黑傑克的崛起) 當前版本:"+Configs.version;
		}else if(Localization.instance.currentLanguage=="en_US"){
			GetComponent<UISysFontLabel>().Text = "BlackJack Current Version:"+Configs.version;
		}else if (Localization.instance.currentLanguage=="zh_CN"){
			GetComponent<UISysFontLabel>().Text = "BlackJack(黑杰克的崛起) 当前版本:"+Configs.version;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
