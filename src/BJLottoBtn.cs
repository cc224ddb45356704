/*
 * Toggles a bet flag when the object is clicked, showing or hiding the buylotto marker to match.
 * While no bet is placed, the help button pulses its alpha; the last instance to wake is exposed
 * through Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BJLottoBtn: MonoBehaviour
{

    /*对面下注状态,1是0否*/
    public enum BuyLottoState{yes_buylotto = 1,no_buylotto = 0,}; 
    
    public BuyLottoState buylottoState;//下注做切换状态枚举变量   1下注了   0没下注
    public Image buylotto;//对或错
    
    
    public static BJLottoBtn Instance;	//静态变量
    public GameObject lottoHelpButt;


    private void  Awake() {
        
        // Each Awake overwrites Instance, so with several copies only the most recent is
        // reachable.
        Instance = this;
    }
    
    
    
    void Start ()
    {
        buylotto.enabled = false;
        FPanelHelper.ButtEnlargeAnim (gameObject, new Vector3 (0.9f, 0.9f, 0.9f), 0.07f);
        FPanelHelper.ButtEnlargeAnim (lottoHelpButt, new Vector3 (0.9f, 0.9f, 0.9f), 0.07f);
        UUIEventListener.Get (gameObject).onClick += SetLottoTitle;
        UUIEventListener.Get (lottoHelpButt).onClick += lottoHelpClick;

        lottoHelpButtColor();
        
    }

    void lottoHelpClick(GameObject obj){
        FPanelHelper.OpenPanelAnim (FPanelHelper.CloneObj (GameObject.Find ("Canvas").transform, "BJlottHelpPanel"));

        
        
    }



    /*
     * 设置下注帮助按钮的闪动
     */
    void lottoHelpButtColor(){

        int   _duation = 1;
        // Each pass tweens alpha to 1 and then to 0.5, and calls itself again from the second
        // tween's finish. The pulsing stops at the first completed cycle that finds the state set
        // to yes, and full opacity is then restored.
        if(buylottoState == BuyLottoState.no_buylotto){

            UGUI_TweenAlpha.Begin (lottoHelpButt, _duation, 1).onFinished =(UGUI_UITweener tween)  => {

                UGUI_TweenAlpha.Begin ( lottoHelpButt, _duation, 0.5f).onFinished = (UGUI_UITweener tween1)  => {
                    
                    lottoHelpButtColor();
                };
                
                
            }; 

        }else{

            lottoHelpButt.GetComponent<Image>().color = new Color(1,1,1,1);


        }
    }




            
    /// <summary>
    /// 号码盘设置按钮
    /// 点击切换下注状态
    /// </summary>
    /// <param name="obj">Object.</param>
    void SetLottoTitle  (GameObject obj) {
        //已下注则取消，没有下注则执行下注
        if (buylottoState == BuyLottoState.yes_buylotto) {
            buylotto.enabled = false;
            buylottoState = BuyLottoState.no_buylotto;

            // Cancelling the bet restarts the pulse, which had stopped while the bet was set.
            lottoHelpButtColor();
        }else if(buylottoState == BuyLottoState.no_buylotto){
            buylotto.enabled = true;
            buylottoState = BuyLottoState.yes_buylotto;

        }


    }






}
