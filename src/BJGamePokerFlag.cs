using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The flag that names a row's hand type in place of its points: 1 bust, 3 five-card dragon,
/// 4 blackjack.
/// </summary>
public class BJGamePokerFlag : MonoBehaviour
{
    public void showFlag(int typeId)
    {
        Image image = GetComponent<Image>();
        image.sprite = (Sprite)Resources.Load("pokerFlag_" + typeId, typeof(Sprite));
        image.enabled = true;
    }
}
