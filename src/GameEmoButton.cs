/*
 * Emoticon button. A bought emoticon sends its index to the emoticon manager; otherwise a warning
 * dialog is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEmoButton : MonoBehaviour
{

    public int index = -1;	//对应聊天类型
    public bool isBuyEmo = false;	//是否购买了
    public Image bgimage;
    void Awake()
    {

        //清除材质
        bgimage.material = null;
    }
    void Start()
    {
        FPanelHelper.ButtEnlargeAnim(gameObject, new Vector3 (0.9f, 0.9f, 0.9f), 0.07f);
        UUIEventListener.Get(gameObject).onClick += OnClick;
    }

    private void OnClick(GameObject obj)
    {
        if (isBuyEmo)
        {
            // The click is ignored if no manager instance exists.
            if(GameEmoManager.intance){
                GameEmoManager.intance.emoClicked(index);
            }
        }
        else
        {
            FPAlertDialog.showDialog(gameObject, null,FPAlertDialog.AlertStyle.Warnning, Localization.instance.Get("emo_tip"), true);
        }
    }
    public void toDark(){
        // Halves the alpha to mark the button as dimmed.
        bgimage.color = new Color(1,1,1,0.5f);
    }




}
