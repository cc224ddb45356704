using UnityEngine;

/// <summary>
/// A text that floats by a target: spawned at the target, it drifts with its tween (TPosition) and
/// goes when the tween ends; while FollowTarget is set it also keeps up with the target's moves.
/// </summary>
public class FloatingText : MonoBehaviour
{
    public UILabel label;
    public TweenPosition TPosition;
    public bool FollowTarget = true;

    private GameObject target;
    private Vector3 targetPos;

    public void SpawnAt(GameObject _target, Vector3 scale, Transform parent)
    {
        transform.parent = parent;
        transform.localScale = scale;
        transform.position = _target.transform.position;
        target = _target;
        targetPos = _target.transform.position;
    }

    public void Init(string text, Color color, GameObject _target)
    {
        label.text = text;
        label.color = color;
        target = _target;
        targetPos = _target.transform.position;
        TPosition.onFinished += (tween) => Destroy(gameObject);
        TPosition.enabled = true;
    }

    void LateUpdate()
    {
        if (!FollowTarget || target == null)
            return;
        // The tween drives the place, so the target's move shifts both of its ends.
        Vector3 delta = transform.parent.InverseTransformPoint(target.transform.position) - transform.parent.InverseTransformPoint(targetPos);
        TPosition.from += delta;
        TPosition.to += delta;
        targetPos = target.transform.position;
    }
}
