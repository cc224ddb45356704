using UnityEngine;

/// <summary>
/// The activity buttons of the table; the gamblers' duel hides them through instance.
/// </summary>
public class BJGameActiveManger : MonoBehaviour
{
    public static BJGameActiveManger instance = null;

    void Awake()
    {
        instance = this;
    }
}
