/*
 * Plays a one-shot card polish effect. The diamond image scales up from zero; then a star pops at
 * three preset spots in turn while a sweep image crosses twice from x = -300 to 300. The close
 * button, which destroys the whole object, is switched on only after the second sweep ends. Each
 * step starts from the previous tween's completion callback or from a delay queued through
 * FrameDelayCall.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FpProp_PolishCard : MonoBehaviour
{
    public Image star;
    public Image diamImage;
    public UUIEventListener butt;

    public Image saoIamge;
    /// <summary>
    /// Local positions for the star, used in order by StarAnim.
    /// </summary>
    Vector3[] StarPos = new Vector3[] { new Vector3(-70, 90), new Vector3(100, -20), new Vector3(-40, -50) };

    void Start()
    {
        FPanelHelper.ButtEnlargeAnim(butt.gameObject, new Vector3(0.95f, 0.95f, 0.95f),0.07f);
        // Closing destroys this whole effect object, and its pending tweens and callbacks with it.
        butt.onClick += (GameObject go) => {
            Destroy(gameObject);
        };
        Anim();
    }

    void Anim()
    {
        diamImage.transform.localScale = Vector3.zero;
        saoIamge.transform.localPosition = new Vector3(-300, 0);
        diamImage.transform.DOScale(Vector3.one, .5f).OnComplete(() =>
        {
            SoundsManager.PolishCardSound();
            StarAnim();
            // The first sweep waits for a FrameDelayCall delay of 5 and the second for 30, in
            // FrameDelayCall's own units.
            FrameDelayCall.Add(() =>
            {
                saoIamge.transform.DOLocalMoveX(300, .5f).OnComplete(() =>
                {
                    // Moves the sweep back to the left edge, so the second pass repeats the first
                    // one's path.
                    saoIamge.transform.localPosition = new Vector3(-300, 0);
                    FrameDelayCall.Add(() =>
                    {
                        saoIamge.transform.DOLocalMoveX(300, .5f).OnComplete(() =>
                        {
                            butt.transform.gameObject.SetActive(true);
                        });
                    }, 30);
                });
            }, 5);
        });
    }

    void StarAnim()
    {
        // Each pop scales to 1.2 and back to zero over 0.5 s each way, then moves to the next
        // position. The third pop ends at zero scale, and the chain stops there.
        star.enabled = true;
        star.transform.localScale = Vector3.zero;
        star.transform.localPosition = StarPos[0];
        star.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .5f).OnComplete(() =>
        {
            star.transform.DOScale(Vector3.zero, .5f).OnComplete(() =>
            {
                star.transform.localPosition = StarPos[1];
                FrameDelayCall.Add(() =>
                {
                    star.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .5f).OnComplete(() =>
                    {
                        star.transform.DOScale(Vector3.zero, .5f).OnComplete(() =>
                        {
                            star.transform.localPosition = StarPos[2];
                            FrameDelayCall.Add(() =>
                            {
                                star.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .5f).OnComplete(() =>
                                {
                                    star.transform.DOScale(Vector3.zero, .5f);
                                });
                            }, 5);
                        });
                    });
                }, 5);
            });
        });
    }
}
