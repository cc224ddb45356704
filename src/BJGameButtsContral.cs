/*
 * Wires the table's six corner buttons, each with a press-scale animation to 0.9 and a click
 * handler, and binds hall/HallShopManger.lua to the shop panel in Start. The menu handler clones a
 * menuContrals prefab under Canvas, sizes it to the root UI size and slides it from y 600 down to
 * 0. The shop, emoji and chat handlers reuse panels assigned in the inspector, open them and raise
 * them above their siblings. ShowLoading and deletLoading create and tear down one loading overlay
 * held in load.
 */
using UnityEngine;

public class BJGameButtsContral : MonoBehaviour
{
    public Transform shopPanel;
    public Transform chatMangerPanel;
    public Transform emoMangerPanel;
    public UUIEventListener menuButt;
    public UUIEventListener shopButt;
    public UUIEventListener chestButt;
    public UUIEventListener SendExpressButt;
    public UUIEventListener chatButt;
    public UUIEventListener lottoButt;
    public static BJGameButtsContral intance = null;
    GameObject load;//loading界面
    void Awake()
    {
        intance = this;
    }
    // Use this for initialization
    void Start()
    {
        FPanelHelper.ButtEnlargeAnim(menuButt.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f);
        FPanelHelper.ButtEnlargeAnim(shopButt.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f);
        FPanelHelper.ButtEnlargeAnim(chestButt.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f);
        FPanelHelper.ButtEnlargeAnim(SendExpressButt.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f);
        FPanelHelper.ButtEnlargeAnim(chatButt.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f);
        FPanelHelper.ButtEnlargeAnim(lottoButt.gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.07f);

        menuButt.onClick += MenuClick;
        shopButt.onClick += ShopClick;
        chestButt.onClick += ChestClick;
        SendExpressButt.onClick += ExpressClick;
        chatButt.onClick += ChatClick;
        lottoButt.onClick += LottoClick;
        LuaHelper.bindingLua(shopPanel.gameObject, "hall/HallShopManger.lua");
    }
    //菜单按钮
    void MenuClick(GameObject obj)
    {
        Transform canvas = GameObject.Find("Canvas").transform;
        // Each click clones a new panel.
        GameObject panel = FPanelHelper.CloneObj(canvas, "GamePrefab/menuContrals");
        float x = UGUI_RootHelper.intance.mRootWidth;
        float y = UGUI_RootHelper.intance.mRootHight;
        panel.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y);
        // The panel starts above the screen at y 600 and tweens to 0 over 0.3 s.
        panel.transform.localPosition = new Vector3(0, 600, 0);

        SC_Tween.DOLocalMoveY(panel.transform, 0, 0.3f, false).SetEase(DG.Tweening.Ease.Linear);
    }
    //商店按钮  
    void ShopClick(GameObject obj)
    {
        // The panel is activated before it is positioned and animated; HallShopManger then gets
        // showPanel(true) and its own buyChipButt through listener.
        shopPanel.gameObject.SetActive(true); 
        GameObject panel = shopPanel.gameObject;
        panel.transform.localPosition = Vector3.zero;
        FPanelHelper.SetScreenSize(panel);
        FPanelHelper.OpenPanelAnim(panel);
        panel.GetComponent<HallShopManger>().showPanel(true);
        var buyChip = panel.GetComponent<HallShopManger>().buyChipButt;
        panel.GetComponent<HallShopManger>().listener(buyChip.gameObject);
        // SetAsLastSibling draws the panel over its siblings.
        panel.transform.SetAsLastSibling();
    }
    //霸气榜按钮
    void ChestClick(GameObject obj)
    {

    }
    //表情按钮
    void ExpressClick(GameObject obj)
    {
        this.emoMangerPanel.gameObject.SetActive(true);
        // The 3D animation parent is switched off while the emoji panel opens.
        BJPlayerManager.instance.anim_3dParent.gameObject.SetActive(false);
        float x = UGUI_RootHelper.intance.mRootWidth;
        float y = UGUI_RootHelper.intance.mRootHight;
        GameObject panel = this.emoMangerPanel.gameObject;
        panel.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y);
        SC_Tween.DOLocalMoveY(panel.transform, 0, 0.5f, false);

        panel.transform.SetAsLastSibling();
    }
    //聊天按钮
    void ChatClick(GameObject obj)
    {
        this.chatMangerPanel.gameObject.SetActive(true);
        float x = UGUI_RootHelper.intance.mRootWidth;
        float y = UGUI_RootHelper.intance.mRootHight;
        this.chatMangerPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y);
        // The chat box's main image is turned on each time before the slide-in.
        this.chatMangerPanel.GetComponent<FloatChatManager>().boxMainImage.gameObject.SetActive(true);
        SC_Tween.DOLocalMoveY(this.chatMangerPanel, 0, 0.5f, false);

        this.chatMangerPanel.SetAsLastSibling();
    }
    //更多功能
    void LottoClick(GameObject obj)
    {
    }

    /// <summary>
    /// 展示环加载
    /// </summary>
    public void ShowLoading()
    {
        // Only one overlay is held: calling ShowLoading again overwrites load, and deletLoading
        // then destroys only the latest.
        load = FPAlertDialog.showloading(this.transform, Vector2.zero, null, Localization.instance.Get("NetworkAnomaly1"), false, 0, true);
        load.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);//将加载界面背景隐藏
    }
    /// <summary>
    /// 删除加载圈
    /// </summary>
    public void deletLoading()
    {
        if (load != null)
        {
            // DestroyImmediate removes the overlay at once. Clearing load makes a second call do
            // nothing.
            DestroyImmediate(load);
            load = null;
        }
        // A positive handlerid marks an HTTP request to cancel, and it is reset to 0 afterwards.
        if (handlerid > 0)
        {
            BGHttpRequest.cancelRequest(handlerid);
            handlerid = 0;
        }
    }
    int handlerid = 0;//http响应ID    

}
