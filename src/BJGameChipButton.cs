/*
 * Chip-value button. initShow gives it an index and a short credit label, and a click passes that
 * index to chipButtonClicked while BJGameSelfManager.instance exists. active and inactive switch
 * the listener on or off and tint the background white or cyan.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Cyrador;
using Cyrador.Game;


public class BJGameChipButton : MonoBehaviour
{

    public Image background;
    public UUIEventListener butt;
    public Text goldLabel;

    /// <summary>
    /// Stays -1 until initShow runs, so an earlier click reports -1.
    /// </summary>
    private int index = -1;

    // Use this for initialization
    void Start()
    {
        butt.onClick+= (GameObject go)=> {
            if (BJGameSelfManager.instance)
            {
                BJGameSelfManager.instance.chipButtonClicked(index);
            }
        };
        FPanelHelper.ButtEnlargeAnim(butt.gameObject, new Vector3(0.95f, 0.95f, 0.95f), 0.07f);
    }

    public void initShow(int inIndex, long credit)
    {
        this.index = inIndex;
        this.goldLabel.text = "" + changeCoinNumerToKWM(credit);
    }
    /// <summary>
    /// 不可用
    /// </summary>
    public void inactive()
    {
        butt.enabled = false;
        this.background.color = new Color(0, 1, 1);
    }
    /// <summary>
    /// 可用
    /// </summary>
    public void active()
    {
        butt.enabled = true;
        this.background.color = new Color(1, 1, 1);
    }

    // 改变钱币的显示形式
    string changeCoinNumerToKWM(long coin)
    {
        // 999 stays 999, 1500 becomes 1.5K and 2500000 becomes 2.5M. Float division keeps any
        // fraction, so 1234 shows as 1.234K.
        if (coin >= 1000 && coin < 1000000)
        {
            return "" + coin / 1000f + "K";
        }
        else if (coin >= 1000000)
        {
            return "" + coin / 1000f / 1000f + "M";
        }
        else
        {
            return "" + coin;
        }
    }
}
