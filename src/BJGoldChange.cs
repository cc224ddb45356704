/*
 * Shows a floating gold-change label for a seat, then removes it. Showing picks the win or loss
 * text and background by the sign of the amount, fades the children in, floats the object up with
 * DOTween, and destroys it when the move ends. showDone gives a separate exit: after one second,
 * hide fades out, floats and destroys. Each instance is therefore used once.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class BJGoldChange : MonoBehaviour {
    public Text addGolds;
    public Text jianGolds;
    public Image winbg;
    public Image losebg;
    void Start() {
    }

    /* 座位的金币增加/减少*/
    public void showChange( long changeGold) {

        // Wins get a plus sign and a five-place format. Losses use six places because ToString
        // already includes the minus sign. Each text starts at alpha 0 for the fade below.
        if(changeGold >0){
            addGolds.enabled = true;
            jianGolds.enabled = false;
            addGolds.color = new Color(1, 1, 1, 0);
            addGolds.text = "+" + NumberUtil.formatLongNumber(changeGold.ToString(), 5);
            winbg.enabled = true;
            losebg.enabled = false;

        }
        else if(changeGold < 0){
            addGolds.enabled = false;
            jianGolds.enabled = true;
            jianGolds.text =  "" + NumberUtil.formatLongNumber(changeGold.ToString(), 6);
            jianGolds.color = new Color(1, 1, 1, 0);
            winbg.enabled = false;
            losebg.enabled = true;
        }
        else if(changeGold == 0){
            hideDone();//金币没有变化，直接销毁
            return;
        }
        // Every child fades in from 0 to 1 over 0.6s while the whole object drifts up 60 units in
        // 0.8s.
        foreach (Transform child in gameObject.transform)
        {
            UGUI_TweenAlpha.Begin(child.gameObject, 0.6f, 1, 0);
        }
        // The rise always starts from the local origin, so the label goes from 0 to 60 wherever it
        // was placed.
        transform.localPosition = Vector3.zero;
        transform.DOLocalMoveY( 60 ,0.8f,false).OnComplete(()=>{
            hideDone1();//动画完成
        });


    }

    /* 自选筹码赢了显示*/
    public void showLottoChipsChange( int pos, long changeGold) {
        
        // Only wins update the texts and backgrounds here; zero or negative amounts animate the
        // prefab's state unchanged.
        if(changeGold >0){
            addGolds.enabled = true;
            jianGolds.enabled = false;
            addGolds.color = new Color(1, 1, 1, 0);
            addGolds.text = "+" + NumberUtil.formatLongNumber(changeGold.ToString(), 5);
            winbg.enabled = true;
            losebg.enabled = false;
        }
        foreach (Transform child in gameObject.transform)
        {
            UGUI_TweenAlpha.Begin(child.gameObject, 0.6f, 1, 0);
        }
        // Starts on the seat given by pos and rises 90 units from there.
        transform.localPosition =BJGameConfigs. getSeatPos(pos);
        transform.DOLocalMove(BJGameConfigs. getSeatPos(pos) + new Vector3(0, 90f, 0),0.8f,false).OnComplete(()=>{
            hideDone1();//动画完成
        });
        
        
    }
    
    
    /* 1s后隐藏金币*/
    public void showDone() {
        
        // The coroutine is started by name, so this string must match the waitHide method.
        StartCoroutine("waitHide");
    }
    IEnumerator waitHide()
    {
        yield return new WaitForSeconds(1);//等待1秒
        hide();
    }

    /* 隐藏*/
    public void hide() {
        foreach (Transform child in gameObject.transform)
        {
            // Adds a new ease-in alpha tween from 1 to 0 to each child, reversing the fade-in.
            UGUI_TweenAlpha tween = child.gameObject.AddComponent<UGUI_TweenAlpha>();
            tween.duration = 0.6f;
            tween.from = 1;
            tween.to = 0;
            tween.method = UGUI_UITweener.Method.EaseIn;
        }
        transform.localPosition = Vector3.zero;
        transform.DOLocalMove(new Vector3(0,45,0),0.8f,false).OnComplete(()=>{
            hideDone();//动画完成
        });
        
    }
    /*上浮结束*/
    public void hideDone1() {
        Destroy (gameObject,0.5f);
    }

    /*显示或隐藏的回调*/
    public void hideDone() {
        
        Destroy (gameObject,0.1f);
    }
}
