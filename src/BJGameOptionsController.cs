/*
 * Slides a button or panel between a hidden and a shown position; buttons picks its role and
 * MovePos works out the positions for that role. show and hide both call MovePos first, toggle
 * controllerButton for the role, and add a 0.2 s eased TweenPosition that is destroyed after 0.5
 * s. hide's tween then calls hideDone, which reactivates controllerButton for every role. The
 * BoxCollider gates input: Start and OnClick disable it and only show enables it, so a click can't
 * trigger another hide before the next show.
 */
using UnityEngine;

public class BJGameOptionsController : MonoBehaviour
{
    public enum OptionsController
    {
        optiosButton = 0,
        MenuButton = 1,
        OpenedButton = 2,
        retunTopLotto,
    }
    public OptionsController buttons;
    //设置按钮弹出和收回⬆
    private Vector3 hidePos;
    private Vector3 showPos;
    //菜单按钮弹出和收回⬆
    public GameObject controllerButton;

    // Use this for initialization
    void Start()
    {
        // The collider starts off, so the control takes no clicks until show runs.
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        // MovePos runs before the MenuButton lookup below, so controllerButton must already be
        // assigned for the roles whose branch reads it.
        MovePos();
        switch (buttons)
        {
            case OptionsController.optiosButton:
                this.gameObject.SetActive(false);
                break;
            case OptionsController.MenuButton:
                if (Global.isInGame())
                {
                    controllerButton = BGTools.FindChild(GameObject.Find("GamePanel"), "MenuButton");
                }
                break;
            case OptionsController.OpenedButton:
                this.gameObject.SetActive(true);
                break;
            case OptionsController.retunTopLotto:
                this.gameObject.SetActive(false);
                break;
        }
    }
    //移动位置
    public void MovePos()
    {
        switch (buttons)
        {
            case OptionsController.optiosButton:
                // Example: a parent at x 600 gives hidePos (195, 1000, -80) and showPos (195, 134,
                // -80), so the control drops in from above.
                float confing = controllerButton.transform.parent.localPosition.x;
                hidePos = new Vector3(confing - 405f, 1000, -80);
                showPos = new Vector3(confing - 405f, 134, -80);
                break;
            case OptionsController.MenuButton:
                float meun = controllerButton.transform.localPosition.x;
                // On iPad the collider centre moves as well. In game y is 482 and hidePos x is
                // 4000; otherwise y is 422 and hidePos x is 2000.
                if (Base.IOS_IPAD)
                {
                    if (Global.isInGame())
                    {
                        hidePos = new Vector3(4000f, 482, -300);
                        showPos = new Vector3(meun - 430f, 482, -300);//y轴不用变化z>0
                    }
                    else
                    {
                        hidePos = new Vector3(2000f, 422, -300);
                        showPos = new Vector3(meun - 430f, 422, -300);//y轴不用变化z>0
                    }
                    this.gameObject.GetComponent<BoxCollider>().center = new Vector3(-68, -375, -50);
                }
                else
                {
                    hidePos = new Vector3(4000f, 0, -60);
                    showPos = new Vector3(meun - 436f, 0, -60);//y轴不用变化z>0
                    this.gameObject.GetComponent<BoxCollider>().center = new Vector3(-19, -5, -50);
                }
                break;
            case OptionsController.OpenedButton:
                hidePos = new Vector3(0, 0, 0);
                showPos = new Vector3(475, 0, 0);
                break;
            case OptionsController.retunTopLotto:
                hidePos = new Vector3(-1600, 0, -35);
                // The shown x follows the current x of Hall_openTopLotto's Hall_TopLottoPrefab.
                showPos = new Vector3(Hall_openTopLotto.intance.Hall_TopLottoPrefab.transform.localPosition.x, 0, -35);
                break;
        }
    }

    public void show()
    {
        MovePos();
        switch (buttons)
        {
            case OptionsController.optiosButton:
                this.gameObject.SetActive(true);
                controllerButton.SetActive(false);
                break;
            case OptionsController.MenuButton:
                controllerButton.SetActive(true);
                break;
            case OptionsController.OpenedButton:
                this.gameObject.SetActive(true);
                controllerButton.SetActive(false);
                break;
            case OptionsController.retunTopLotto:
                this.gameObject.SetActive(true);
                controllerButton.SetActive(true);
                break;
        }
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        TweenPosition tween = this.gameObject.AddComponent<TweenPosition>();
        tween.duration = 0.2f;
        tween.method = UITweener.Method.EaseOut;
        tween.from = hidePos;
        tween.to = showPos;
        // No receiver, so nothing runs when the show tween ends.
        tween.eventReceiver = null;
        tween.enabled = true;
        Destroy(tween, 0.5f);
    }

    public void hide()
    {
        MovePos();
        switch (buttons)
        {
            case OptionsController.optiosButton:
                break;
            case OptionsController.MenuButton:
                // For MenuButton, hide swaps in the same y values but z 10, and hidePos x is 4000
                // both in game and outside it.
                float meun = controllerButton.transform.localPosition.x;
                if (Base.IOS_IPAD)
                {
                    if (Global.isInGame())
                    {
                        hidePos = new Vector3(4000f, 482, 10);
                        showPos = new Vector3(meun - 430f, 482, 10);//y轴不用变化z>0
                    }
                    else
                    {
                        hidePos = new Vector3(4000f, 422, 10);
                        showPos = new Vector3(meun - 430f, 422, 10);//y轴不用变化z>0
                    }
                }
                else
                {
                    hidePos = new Vector3(4000f, 0, 10);
                    showPos = new Vector3(meun - 436f, 0, 10);//y轴不用变化z>0
                }
                break;
            case OptionsController.OpenedButton:
                break;
        }
        TweenPosition tween = this.gameObject.AddComponent<TweenPosition>();
        tween.duration = 0.2f;
        tween.method = UITweener.Method.EaseOut;
        tween.from = showPos;
        tween.to = hidePos;
        // hideDone is sent to this object when the slide-out ends.
        tween.callWhenFinished = "hideDone";
        tween.eventReceiver = this.gameObject;
        tween.enabled = true;
        Destroy(tween, 0.5f);
    }

    public void hideDone()
    {
        switch (buttons)
        {
            case OptionsController.optiosButton:
                controllerButton.SetActive(true);
                break;
            case OptionsController.MenuButton:
                controllerButton.SetActive(true);
                break;
            case OptionsController.OpenedButton:
                controllerButton.SetActive(true);
                break;
            case OptionsController.retunTopLotto:
                controllerButton.SetActive(true);
                break;
        }
    }
    void OnClick()
    {
        // Disabling the collider first ignores repeated clicks during the slide-out.
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        hide();
        switch (buttons)
        {
            case OptionsController.optiosButton:
                break;
            case OptionsController.MenuButton:
                break;
            case OptionsController.OpenedButton:
                // OpenedButton also hides the two Hall_openTopLotto prefabs through Delay,
                // scheduled with FrameDelayCall and the value 12.
                FrameDelayCall.Add(Delay, 12, this);
                break;
            case OptionsController.retunTopLotto:
                break;
        }
    }
    public void Delay()
    {
        Hall_openTopLotto.intance.Hall_FreeGemsPrefab.SetActive(false);
        Hall_openTopLotto.intance.Hall_TopLottoPrefab.SetActive(false);
    }
}
