using UnityEngine;

/// <summary>
/// The shop panel. Its logic is the Lua script hall/HallShopManger.lua (bound with
/// LuaHelper.bindingLua), which may replace listener, the handler of the shop's tab buttons.
/// </summary>
public class HallShopManger : MonoBehaviour
{
    /// <summary>
    /// The tab of the chip packs.
    /// </summary>
    public Transform buyChipButt;

    public UUIEventListener.VoidDelegate listener;

    void Awake()
    {
        listener = selectTab;
    }

    public void showPanel(bool show)
    {
        gameObject.SetActive(show);
    }

    /// <summary>
    /// Lights the tab given, as the selected one.
    /// </summary>
    void selectTab(GameObject tab)
    {
        BGTools.changeButtUI(tab.transform, true, Color.white);
    }
}
