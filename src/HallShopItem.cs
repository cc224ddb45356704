using UnityEngine;

/// <summary>
/// A buy button of the shop: the chip pack it sells.
/// </summary>
public class HallShopItem : MonoBehaviour
{
    public FPPayItem fpPayItem;
}
