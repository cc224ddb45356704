/*
 * Item in the user-info panel. A click first selects its index on BJGameUserInfoPanel.Instance and
 * then triggers that panel's send with a null sender, so one tap both picks and sends. setInfo
 * shows gold through NumberUtil.formatLongNumber only when a label is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class BJGameItemButton : MonoBehaviour {
    public Text textValue;
    public int index = -1;
	// Use this for initialization
	void Start () {
        FPanelHelper.ButtEnlargeAnim(this.gameObject, new Vector3(0.95f, 0.95f, 0.95f), 0.07f);//按钮变大变小

        UUIEventListener.Get(gameObject).onClick += OnClick;
	}
    void OnClick(GameObject obj)
    {       
        BJGameUserInfoPanel.Instance.itemButtonClick(index);
        BJGameUserInfoPanel.Instance.sendButtonClick(null);
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    public void setInfo(string gold)
    {
        if (textValue != null)
        {
            textValue.text = NumberUtil.formatLongNumber(gold, 5);
        }
    }
}
