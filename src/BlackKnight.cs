using UnityEngine;

/// <summary>
/// The blackjack knight over a hand: it grows in, stays a moment, then tells the seat
/// (BJGamePlayer.animationDone shows the flag and sends the chips) and goes.
/// </summary>
public class BlackKnight : MonoBehaviour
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
        transform.localScale = Vector3.zero;
        SC_Tween.DOScale(transform, Vector3.one, 0.3f);
        Invoke("animationDone", SHOW_TIME);
    }

    void animationDone()
    {
        if (gamePlayer != null)
            gamePlayer.animationDone(seatPos, typeId, split);
        Destroy(gameObject);
    }
}
