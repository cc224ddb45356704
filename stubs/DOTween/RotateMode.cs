// Stand-in for DOTween's RotateMode: Fast turns each angle the short way round.
namespace DG.Tweening
{
    public enum RotateMode { Fast }
}
