using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The points label (the Text beside it) of a row of cards.
/// </summary>
public class BJGamePokerPoint : MonoBehaviour
{
    /// <summary>
    /// A soft hand shows its hard and soft totals, e.g. "7/17"; a soft 21 shows 21, and a soft total
    /// over 21 leaves the hard one.
    /// </summary>
    public void showPokerPoint(PokerPoint point)
    {
        Text pointText = GetComponent<Text>();
        if (point.btype == point.atype || point.btype >= 21)
            pointText.text = (point.btype == 21 ? 21 : point.atype).ToString();
        else
            pointText.text = point.atype + "/" + point.btype;
    }

    public void move(Vector3 pos)
    {
        SC_Tween.DOLocalMove(transform, pos, 0.2f);
    }

    public void bigCard()
    {
        transform.localScale = Vector3.one;
    }
}
