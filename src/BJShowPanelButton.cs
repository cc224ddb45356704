/*
 * Gives the object the shared press-scale effect and registers a click handler whose body is
 * empty.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 大厅的界面
/// </summary>
public class BJShowPanelButton : MonoBehaviour {

	void Awake () {

        FPanelHelper.ButtEnlargeAnim(gameObject, new Vector3(0.95f, 0.95f, 0.95f), 0.07f);
        UUIEventListener.Get(gameObject).onClick += OnClick;
	}

    private void OnClick(GameObject obj)
    {
    }
   
}
