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
		// The language names TW, English and CN must match currentLanguage exactly; any other name
		// leaves the text unchanged.
		if (Localization.instance.currentLanguage=="TW") {
			GetComponent<UILabel>().Text = "BlackJack(黑傑克的崛起) 當前版本:"+Configs.version;
		}else if(Localization.instance.currentLanguage=="English"){
			GetComponent<UILabel>().Text = "BlackJack Current Version:"+Configs.version;
		}else if (Localization.instance.currentLanguage=="CN"){
			GetComponent<UILabel>().Text = "BlackJack(黑杰克的崛起) 当前版本:"+Configs.version;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
