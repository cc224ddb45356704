/*
 * Help popup: fills a localized tip, refreshes its height, and destroys itself when the background
 * or close button is clicked.
 */
using UnityEngine;

using UnityEngine.UI;


//下注帮助
public class BJLottoHelp : MonoBehaviour {

    public  GameObject boximage;
    public  GameObject closebutt;
    public Text txt;

	// Use this for initialization
	void Start () {
        //关闭界面
        UUIEventListener.Get(boximage).onClick += closeClick;
        UUIEventListener.Get(closebutt).onClick += closeClick;

        FPanelHelper.SetScreenSize(gameObject);

         /* 提示词描述 */
        txt.text = Localization.instance.Get("lotthelptip");

        txt.GetComponent<TextWidth>().refashGridHight();
    }
    void closeClick(GameObject obj){
        Destroy (gameObject);
    }

}
