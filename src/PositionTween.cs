using UnityEngine;

/// <summary>
/// Slides a panel back to its place from an offset whenever it is shown again.
/// </summary>
public class PositionTween : MonoBehaviour
{
    public Vector3 from;
    public float duration = 0.3f;

    private Vector3 place;

    void Awake()
    {
        place = transform.localPosition;
    }

    public void SetPositon()
    {
        transform.localPosition = place + from;
        SC_Tween.DOLocalMove(transform, place, duration);
    }
}
