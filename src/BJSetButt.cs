/*
 * Settings button: clones the settings panel under Canvas, stretches it to the UI root's size, and
 * clears the menu panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
//设置按钮
public class BJSetButt : MonoBehaviour
{ 

    void Start()
    {
        UUIEventListener.Get(gameObject).onClick += (go) => { CloneSetObj(); };
        FPanelHelper.ButtEnlargeAnim(gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f);
    }
    void CloneSetObj()
    {

        Transform tran = GameObject.Find("Canvas").transform;
        GameObject newObj = FPanelHelper.CloneObj(tran, "hallSettingPanel");
        float width = UGUI_RootHelper.intance.mRootWidth;
        float hight = UGUI_RootHelper.intance.mRootHight;
        // The prefab's own size is replaced so the panel covers the whole root area.
        newObj.GetComponent<RectTransform>().sizeDelta = new Vector2(width, hight);
		BJGameMenuContral.intance.MovePanel (null);

    }

   
}
