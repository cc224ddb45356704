using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Diamonds dropping onto a seat with their count (stoneTxt); it goes once it has landed.
/// </summary>
public class Diamond_DropPrefab : MonoBehaviour
{
    public Text stoneTxt;

    void Start()
    {
        Vector3 to = transform.localPosition;
        transform.localPosition = to + new Vector3(0, 120, 0);
        SC_Tween.DOLocalMove(transform, to, 0.6f).OnComplete(() => Destroy(gameObject, 1.5f));
    }
}
