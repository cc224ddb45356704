/*
 * On each click, looks up the props panel under the scene's Panel object, shows it and resets its
 * tween position.
 */
using UnityEngine;

public class HallPropButtonClick : MonoBehaviour {
    public GameObject propPanel;
	//不写start是因为OnClick要做动态绑定.

    void OnClick()
    {
        propPanel = BGTools.FindChild(GameObject.Find("Panel"), "PropsPrefab");
        propPanel.SetActive(true);
        //位置重置
        propPanel.GetComponent<PositionTween>().SetPositon();
    }

}
