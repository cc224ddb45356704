using SLua;
using UnityEngine;

/// <summary>
/// Runs the Lua script at luaPath (under API.AssetRoot + "lua/") for its GameObject, which the
/// script finds in the global gameObject. One Lua state serves every such behaviour.
/// </summary>
public class SC_LuaBehaviour : MonoBehaviour
{
    static LuaSvr svr;

    public string luaPath;

    /// <summary>
    /// Start, not Awake: LuaHelper.bindingLua sets luaPath right after AddComponent.
    /// </summary>
    void Start()
    {
        if (string.IsNullOrEmpty(luaPath))
            return;
        if (svr == null)
            svr = new LuaSvr();
        svr.luaState["gameObject"] = gameObject;
        svr.start(API.AssetRoot + "lua/" + luaPath);
    }
}
