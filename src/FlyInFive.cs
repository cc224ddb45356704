using UnityEngine;

/// <summary>
/// The five-card dragon over a hand: it flies in from the left, stays a moment, then tells the seat
/// (BJGamePlayer.animationDone shows the flag and sends the chips) and goes.
/// </summary>
public class FlyInFive : MonoBehaviour
{
    const float SHOW_TIME = 1.5f;

    private BJGamePlayer gamePlayer;
    private int seatPos;
    private int typeId;
    private int split;

    public void initListener(BJGamePlayer player, int pos, int _typeId, int _split)
    {
        gamePlayer = player;
        seatPos = pos;
        typeId = _typeId;
        split = _split;
        Vector3 to = transform.localPosition;
        transform.localPosition = to + new Vector3(-10, 0, 0);
        SC_Tween.DOLocalMove(transform, to, 0.5f);
        Invoke("animationDone", SHOW_TIME);
    }

    void animationDone()
    {
        if (gamePlayer != null)
            gamePlayer.animationDone(seatPos, typeId, split);
        Destroy(gameObject);
    }
}
