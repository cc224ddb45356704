using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loops the object's image through its sprites, m_sep seconds each.
/// </summary>
public class ImageAnimationUGUI : MonoBehaviour
{
    public Sprite[] m_sprites;
    public float m_sep = 0.05f;

    private float played;

    void Update()
    {
        if (m_sprites.Length == 0)
            return;
        played += Time.deltaTime;
        GetComponent<Image>().sprite = m_sprites[(int)(played / m_sep) % m_sprites.Length];
    }
}
