using UnityEngine;

/// <summary>
/// The hall's top-jackpot button: a click shows the top-jackpot and free-gems panels, which the
/// options controller hides again.
/// </summary>
public class Hall_openTopLotto : MonoBehaviour
{
    public static Hall_openTopLotto intance = null;

    public GameObject Hall_TopLottoPrefab;
    public GameObject Hall_FreeGemsPrefab;

    void Awake()
    {
        intance = this;
    }

    void OnClick()
    {
        Hall_TopLottoPrefab.SetActive(true);
        Hall_FreeGemsPrefab.SetActive(true);
    }
}
