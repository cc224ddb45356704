using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// One card of a hand: dealt from the banker's shoe, turned face up, moved and scaled in its row,
/// darkened while its row is not played, and collected back to the shoe when the round ends. A deal
/// or a flip tells its poker set when it is done, so that the set deals the next card.
/// </summary>
public class BJGamePoker : MonoBehaviour
{
    const float MOVE_TIME = 0.2f;
    const float DEAL_TIME = 0.3f;
    const float SMALL_SCALE = 0.6f;

    /// <summary>
    /// The card shown: suit and rank, or "b" for its back.
    /// </summary>
    public string pokerID;

    /// <summary>
    /// The dark cover of a card whose row is not played.
    /// </summary>
    public GameObject mask;

    private Vector3 moveEnd;
    private int moving;

    /// <summary>
    /// Laid at its place at once, as when a hand is rebuilt.
    /// </summary>
    public void stayPos(Vector3 pos, GameObject pokerSet, string card)
    {
        pokerID = card;
        transform.localPosition = pos;
    }

    public void dealA(Vector3 target, GameObject pokerSet, string card)
    {
        pokerID = card;
        transform.position = shoe();
        SC_Tween.DOScale(transform, Vector3.one, DEAL_TIME);
        moveTo(target, DEAL_TIME, () => callDone(pokerSet));
    }

    /// <summary>
    /// Turns the card face up as card: its face is taken from that card's prefab.
    /// </summary>
    public void showCard(string card)
    {
        pokerID = card;
        GetComponent<Image>().sprite = ((GameObject)Resources.Load("pokersPrefab/poker_" + card)).GetComponent<Image>().sprite;
        transform.localEulerAngles = new Vector3(0, 90, 0);
        SC_Tween.DOLocalRotate(transform, Vector3.zero, MOVE_TIME, RotateMode.Fast);
    }

    public void callDone(GameObject pokerSet)
    {
        pokerSet.GetComponent<BJGamePokersSet>().pokerAnimationDone();
    }

    public void bigCard()
    {
        SC_Tween.DOScale(transform, Vector3.one, MOVE_TIME);
    }

    public void smallCard()
    {
        SC_Tween.DOScale(transform, new Vector3(SMALL_SCALE, SMALL_SCALE, SMALL_SCALE), MOVE_TIME);
    }

    public void offsetMove(int dx)
    {
        // A card still on its way moves on from where it is going.
        Vector3 from = moving > 0 ? moveEnd : transform.localPosition;
        moveTo(from + new Vector3(dx, 0, 0), MOVE_TIME, null);
    }

    public void splitMove(Vector3 pos)
    {
        moveTo(pos, MOVE_TIME, null);
    }

    public void maskAppear()
    {
        mask.SetActive(true);
    }

    public void maskDisappear()
    {
        mask.SetActive(false);
    }

    /// <summary>
    /// Flies back to the shoe and is gone.
    /// </summary>
    public void moveGone()
    {
        moveTo(transform.parent.InverseTransformPoint(shoe()), DEAL_TIME, () => Destroy(gameObject));
    }

    void moveTo(Vector3 end, float time, System.Action done)
    {
        moveEnd = end;
        moving++;
        SC_Tween.DOLocalMove(transform, end, time).OnComplete(() =>
        {
            moving--;
            if (done != null)
                done();
        });
    }

    /// <summary>
    /// The banker's card place, where the cards come from and go back to, in world space.
    /// </summary>
    static Vector3 shoe()
    {
        return BJPlayerManager.instance.pokerInfoParent.TransformPoint(BJGameConfigs.getPokerSetPos(0));
    }
}
