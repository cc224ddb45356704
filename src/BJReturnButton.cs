/*
 * Return button: clears the menu panel, asks for confirmation with a message that depends on the
 * room type, and quits the game if confirmed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
//返回按钮
public class BJReturnButton : MonoBehaviour {

	void Start () 
    {
        UUIEventListener.Get(gameObject).onClick += (go)=>{ OnClick(); };
        FPanelHelper.ButtEnlargeAnim(gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f);
	}

    void OnClick()
    {
        BJGameMenuContral.intance.MovePanel(null);

        //退出游戏界面()
        string msg = LangPack.getLang("quickgame", string .Empty);
        if (BJGameSceneManager.intance.is_EnterBastRoom)
        {
            // A different confirmation text is used when is_EnterBastRoom is set.
            msg = LangPack.getLang("quickBastGame", string.Empty);
        }
        FPAlertDialog.showDialog(gameObject, ballBack,FPAlertDialog.AlertStyle.Message, msg, false);
    }

    private void ballBack(GameObject obj)
    {
        // Unity's bool conversion also treats a destroyed manager as false here.
        if (BJGameSceneManager.intance)
        {
            BJGameSceneManager.intance.QuitGame();
        }
    }
}
