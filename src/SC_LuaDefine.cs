/// <summary>
/// The sub-folders of the writable root (API.AssetRoot) that unpacked files go to: asset bundles
/// (.ab) and Lua scripts (.lua).
/// </summary>
public static class SC_LuaDefine
{
    public static string getAssetSubPath
    {
        get { return Configs.ResDirectory; }
    }

    /// <summary>
    /// The scripts' folder, as SC_API.isFileExist looks for them.
    /// </summary>
    public static string getLuaSubPath
    {
        get { return "lua/"; }
    }
}
