/*
 * Lays out the hall scene at start. The background is scaled to the screen size, and on iPad or
 * iPhone the logo bar's buttons and logo are anchored with fixed pixel offsets: iPad puts them on
 * the bottom edges 40 pixels up, iPhone on the top edges 40 pixels down. Other platforms keep the
 * scene's own anchors.
 */
using UnityEngine;

public class HallScenePosition : MonoBehaviour {

    /// <summary>
    /// 引用的ui节点
    /// </summary>
    public GameObject MenuButtton;
    public GameObject logoBar;
    public UISprite hallBg;
    public GameObject buttonBar;
    public GameObject hoticon;
	void Start () {

		if (hallBg != null) {
			hallBg.transform.localScale = new Vector3 (Screen.width,Screen.height, 0);
			hallBg.MakePixelPerfect ();
		}
        if (Base.IOS_IPAD)
        {
            FindChild(logoBar, "EmailButton", new Vector2(-283, 40), UIAnchor.Side.BottomRight, true);
            FindChild(logoBar, "HelpButton", new Vector2(-205, 40), UIAnchor.Side.BottomRight, true);
            FindChild(logoBar, "RegLoginButton", new Vector2(-90, 40), UIAnchor.Side.BottomRight, true);
            // SignButton takes the same offset as RegLoginButton.
            FindChild(logoBar, "SignButton", new Vector2(-90, 40), UIAnchor.Side.BottomRight, true);
            FindChild(logoBar, "Sprite (hall_logo)", new Vector2(170, 40), UIAnchor.Side.BottomLeft, true);
        }
        else if (Base.IOS_IPHONE)
        {
            FindChild(logoBar, "EmailButton", new Vector2(-283, -40), UIAnchor.Side.TopRight, true);
            FindChild(logoBar, "HelpButton", new Vector2(-205, -40), UIAnchor.Side.TopRight, true);
            FindChild(logoBar, "RegLoginButton", new Vector2(-90, -40), UIAnchor.Side.TopRight, true);
            FindChild(logoBar, "SignButton", new Vector2(-90, -40), UIAnchor.Side.TopRight, true);
            FindChild(logoBar, "Sprite (hall_logo)", new Vector2(170, -40), UIAnchor.Side.TopLeft, true);
        }
	}
    /// <summary>
    /// 查找检点节点
    /// </summary>
    /// <param name="obj">父节点物体</param>
    /// <param type="string" name="str">查找的子节点物体</param>
    /// <param type = "Vector2" name="pos">双屏坐标</param>
    /// <param type = "UIAnchor.Side" name="type">对齐方式</param>
    /// <param type="bool" name="is_childGameobject">是否为子节点</param>
    public void FindChild(GameObject obj, string str, Vector2 pos, UIAnchor.Side type, bool is_childGameobject)
    {
        // Inside a game the anchor is made relative to the GameDesk sprite instead of its default
        // container.
        if (Global.isInGame())
        {
            UIWidget uigame = BGTools.FindChild(GameObject.Find("GamePanel"), "GameDesk").GetComponent<UISprite>();
            obj.transform.FindChild(str).GetComponent<UIAnchor>().widgetContainer = uigame;
        }
        if (Global.isInHall())
        {
        }
        // Sets the offset and side on the named child, or on obj itself when the flag is false.
        if (is_childGameobject)
        {
            obj.transform.FindChild(str).GetComponent<UIAnchor>().relativeOffsetPixel = pos;
            obj.transform.FindChild(str).GetComponent<UIAnchor>().side = type;
        }
        else
        {
            obj.GetComponent<UIAnchor>().relativeOffsetPixel = pos;
            obj.GetComponent<UIAnchor>().side = type;
        }
    }
}
