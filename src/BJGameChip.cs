/*
 * Animates one chip between a seat and a betting spot, and each call adds its own TweenPosition
 * component. bet and stayAt record the target index in fromIndex and place the chip at
 * getBetPos(toIndex), offset randomly by up to betWidth and betHeight each way. bet flies there
 * from the seat over an eased 0.4 s, while stayAt places it instantly. back and bossBackSelf later
 * read fromIndex to send the chip home, and toBanker sends it to spot 0. back and toBanker call
 * clean through the tween's callWhenFinished, and clean destroys the chip 0.4 s later.
 */
using UnityEngine;

public class BJGameChip : MonoBehaviour
{

    /// <summary>
    /// Set from toIndex by bet, Bossbet or stayAt, and -1 until one of them runs. back and
    /// bossBackSelf use it as the seat to return to.
    /// </summary>
    public int fromIndex = -1;

    private Vector3 fromPos = Vector3.zero;

    public void bet(int coinIndex, int toIndex)
    {
        this.fromIndex = toIndex;

        TweenPosition tween = this.gameObject.AddComponent<TweenPosition>();
        tween.duration = 0.4f;
        tween.method = UITweener.Method.EaseOut;
        tween.from = BJGameConfigs.getSeatPos(toIndex);
        // The start's z is flattened to 0, while the target keeps the bet spot's z.
        tween.from.z = 0;  
        Vector3 toPos = BJGameConfigs.getBetPos(toIndex);
        tween.to = new Vector3(
            toPos.x + Random.Range(-BJGameConfigs.betWidth, BJGameConfigs.betWidth),
            toPos.y + Random.Range(-BJGameConfigs.betHeight, BJGameConfigs.betHeight),
            toPos.z
        );
        tween.enabled = true;

        this.fromPos = this.gameObject.transform.localPosition;
    }

    public void Bossbet(int coinIndex, int toIndex)
    {
        this.fromIndex = toIndex;
    }

    public void stayAt(int coinIndex, int toIndex)
    {
        this.fromIndex = toIndex;

        Vector3 toPos = BJGameConfigs.getBetPos(toIndex);
        toPos.z = 0f;
        this.gameObject.transform.localPosition = new Vector3(
            toPos.x + Random.Range(-BJGameConfigs.betWidth, BJGameConfigs.betWidth),
            toPos.y + Random.Range(-BJGameConfigs.betHeight, BJGameConfigs.betHeight),
            toPos.z
        );
    }

    public void toBanker()
    {
        TweenPosition tween = this.gameObject.AddComponent<TweenPosition>();
        tween.duration = 0.4f;
        tween.method = UITweener.Method.EaseOut;
        tween.from = this.gameObject.transform.localPosition;
        tween.from.z = 0;
        tween.to = BJGameConfigs.getBetPos(0);
        tween.to.z = 0;
        // callWhenFinished names the method sent to eventReceiver, so clean runs on this chip when
        // the move ends.
        tween.callWhenFinished = "clean";
        tween.eventReceiver = this.gameObject;
        tween.enabled = true;
    }

    public void back()
    {
        TweenPosition tween = this.gameObject.AddComponent<TweenPosition>();
        tween.duration = 0.4f;
        tween.method = UITweener.Method.EaseOut;
        tween.from = this.gameObject.transform.localPosition;
        tween.from.z = 0;
        tween.to = BJGameConfigs.getSeatPos(this.fromIndex);

        tween.to.z = 0;
        tween.callWhenFinished = "clean";
        tween.eventReceiver = this.gameObject;
        tween.enabled = true;
    }

    public void bossBackSelf()
    {
        TweenPosition tween = this.gameObject.AddComponent<TweenPosition>();
        tween.duration = 0.5f;
        tween.method = UITweener.Method.EaseOut;
        // The first leg runs from spot 0 to this chip's bet spot over 0.5 s. The leg to the seat
        // starts only after FrameDelayCall's wait of 60.
        tween.from = BJGameConfigs.getBetPos(0);
        tween.from.z = 0;
        tween.to = BJGameConfigs.getBetPos(this.fromIndex);
        tween.to.z = 0;
        tween.onFinished = (tween1) =>
        {
             FrameDelayCall.Add(() =>
            {
                // The chip may be destroyed during the wait, so TweenPosition.Begin can throw. The
                // catch only logs it, and this path then never calls clean.
                try
                {
                    TweenPosition tween2 = TweenPosition.Begin(this.gameObject, 0.4f, BJGameConfigs.getSeatPos(this.fromIndex));
                    tween2.onFinished = (tweens) =>
                    {
                        this.clean();
                    };
                }
                catch
                {
                    Debug.Log("该物体一杯删除");
                }         
            }, 60);
        };
        tween.eventReceiver = this.gameObject;
        tween.enabled = true;
    }
    public void clean()
    {
        Destroy(this.gameObject, 0.4f);
    }
}
