/*
 * Drives four action buttons and sends the chosen action through the BlackJackSocketHandler found
 * on the Socket object, with indexes 0 to 3 mapped to sendDouble, sendStopCard, sendSplitCard and
 * sendGetCard. The first server prompt, arriving while isMessageSend is false, enters a pre-select
 * mode in which a click only records and highlights an action in perOptID. A later prompt leaves
 * that mode: it sends the recorded action through sendPerDone, or else enables the buttons the
 * server allows. Outside pre-select mode a click sends at once and locks all four buttons.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BJGameOperateButtonsManager : MonoBehaviour
{
    /// <summary>
    /// Set true by perDone, sendPerDone and later prompts, and nothing in this class sets it back
    /// to false, so after the first prompt handleOperateShow takes its else branch unless other
    /// code clears it.
    /// </summary>
    public bool _isMessageSend = false;
    public bool _isPerDone = false;
    /// <summary>
    /// Action queued in pre-select mode, using the same 0 to 3 numbering as operateButtonClick; -1
    /// means nothing is queued.
    /// </summary>
    public int perOptID = -1;//0=双倍,1=停牌,2=分牌,3=要牌

    public BlackJackSocketHandler socketHandler;

    public BJGameOperateButton splitButton;
    public BJGameOperateButton doubleButton;
    public BJGameOperateButton stopButton;
    public BJGameOperateButton givePokerButton;
    public bool isMessageSend
    {
        get
        {
            return this._isMessageSend;
        }
        set
        {
            this._isMessageSend = value;
        }
    }
    public bool isPerDone
    {
        get
        {
            return this._isPerDone;
        }
        set
        {
            this._isPerDone = value;
        }
    }

    void Start()
    {
        // Requires a GameObject named Socket carrying BlackJackSocketHandler; every send in this
        // class goes through this reference.
        socketHandler = GameObject.Find("Socket").GetComponent<BlackJackSocketHandler>();
    }

    /// <summary>
    /// Outside pre-select mode an index outside 0 to 3 does nothing. In pre-select mode such an
    /// index still clears the highlights and is stored, and sendPerDone then sends nothing for it.
    /// </summary>
    public void operateButtonClick(int index)
    {
        if (!isPerDone)
        {
            if (index == 0)
            {
                socketHandler.sendDouble();
                disableAll();
            }
            else if (index == 1)
            {
                socketHandler.sendStopCard();
                disableAll();
            }
            else if (index == 2)
            {
                socketHandler.sendSplitCard(BJPlayerManager.selfPlayer.pos);
                disableAll();
            }
            else if (index == 3)
            {
                socketHandler.sendGetCard(BJPlayerManager.selfPlayer.pos);
                disableAll();
            }
        }
        else
        {
            // Only the latest click is kept, and unchecking first leaves at most one button
            // highlighted.
            perOptID = index;
            uncheckAllButtons();
            if (index == 0)
            {
                doubleButton.showPerDone(true);
            }
            else if (index == 1)
            {
                stopButton.showPerDone(true);
            }
            else if (index == 2)
            {
                splitButton.showPerDone(true);
            }
            else if (index == 3)
            {
                givePokerButton.showPerDone(true);
            }
        }
    }

    /// <summary>
    /// 恢复按钮亮度
    /// </summary>
    public void uncheckAllButtons()
    {
        doubleButton.showPerDone(false);
        stopButton.showPerDone(false);
        splitButton.showPerDone(false);
        givePokerButton.showPerDone(false);
    }

    /// <summary>
    /// Double and stop hide all four buttons, while split and hit only lock them and leave them
    /// visible. The queue is then cleared and pre-select mode ends, even when perOptID was -1 and
    /// nothing was sent.
    /// </summary>
    public void sendPerDone()
    {
        Debug.Log("operateButtonsManager sendPerDone");
        if (perOptID == 0)
        {
            socketHandler.sendDouble();
            show(false);
        }
        else if (perOptID == 1)
        {
            socketHandler.sendStopCard();
            show(false);

        }
        else if (perOptID == 2)
        {

            socketHandler.sendSplitCard(BJPlayerManager.selfPlayer.pos);
            disableAll();
        }
        else if (perOptID == 3)
        {

            socketHandler.sendGetCard(BJPlayerManager.selfPlayer.pos);
            disableAll();
        }

        isMessageSend = true;
        isPerDone = false;
        perOptID = -1;

    }

    /// <summary>
    /// 不让客户点按钮
    /// </summary>
    public void disableAll()
    {
        doubleButton.isActive = false;
        stopButton.isActive = false;
        splitButton.isActive = false;
        givePokerButton.isActive = false;
    }

    /// <summary>
    /// 隐藏按钮（按钮先显示是否可用，然后隐藏了）
    /// </summary>
    /// <param name="isShow"></param>
    public void show(bool isShow)
    {
        doubleButton.gameObject.SetActive(isShow);
        stopButton.gameObject.SetActive(isShow);
        splitButton.gameObject.SetActive(isShow);
        givePokerButton.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 先处理不管怎么样都不影响游戏进程的操作
    /// </summary>
    public void perDone()
    {
        // This unlocks all four buttons; handleOperateShow then narrows double and split to what
        // the server allows.
        isPerDone = true;
        show(true);
        splitButton.isActive = true;
        doubleButton.isActive = true;
        givePokerButton.isActive = true;
        stopButton.isActive = true;
        isMessageSend = true;

    }
    /// <summary>
    /// 处理服务器的消息操作
    /// </summary>
    /// <param name="canDouble"></param>
    /// <param name="canPart"></param>
    public void handleOperateShow(bool canDouble, bool canPart)
    {
        Debuger.LogWarning("operateButtonsManager handleOperateShow");
        // Example: a first prompt with canDouble false calls perDone, which unlocks everything,
        // and the flags below then relock double while hit and stop stay open for pre-selection.
        if (!isMessageSend)
        {
            perDone();
        }
        else
        {
            uncheckAllButtons();
            isPerDone = false;
            if (perOptID != -1)
            {
                sendPerDone();
                // The buttons stay locked until the server's reply enables them.
                return;
            }
            else
            {
                isMessageSend = true;
            }
        }

        // With no queued send, these flags restore the server's allowed actions.
        doubleButton.isActive = canDouble;
        splitButton.isActive = canPart;
        givePokerButton.isActive = true;
        stopButton.isActive = true;
    }

    /// <summary>
    /// 255f / 255 is 1, so the colour is opaque white; isShow decides whether the UUIEventListener
    /// accepts events.
    /// </summary>
    private void operateButtState(Transform buttTrans, bool isShow)
    {
        if (isShow)
        {
            buttTrans.GetComponent<Image>().color = new Color(255f / 255, 255f / 255, 255f / 255);
            buttTrans.GetComponent<UUIEventListener>().enabled = true;
        }
        else
        {
            buttTrans.GetComponent<Image>().color = new Color(255f / 255, 255f / 255, 255f / 255);
            buttTrans.GetComponent<UUIEventListener>().enabled = false;//关闭
        }


    }

}
