// Stand-in for DOTween's Ease: the easing curves (OutQuad is the default).
namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear }
}
