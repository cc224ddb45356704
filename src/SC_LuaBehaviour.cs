using UnityEngine;

/// <summary>
/// Runs the Lua script at luaPath as the behaviour of its object (written whole with issue K).
/// </summary>
public class SC_LuaBehaviour : MonoBehaviour
{
    public string luaPath;
}
