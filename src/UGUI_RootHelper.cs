using UnityEngine;

/// <summary>
/// On the UI root: the size of the screen in the root's units, for panels that fill it.
/// </summary>
public class UGUI_RootHelper : MonoBehaviour
{
    public static UGUI_RootHelper intance;
    public float mRootWidth;
    public float mRootHight;

    void Awake()
    {
        intance = this;
        mRootWidth = Screen.width;
        mRootHight = Screen.height;
    }
}
