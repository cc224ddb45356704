using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a frame animation on the object's image once while _playGifing is set, rate times as fast
/// as frameTime gives, then calls _playEndBack with the object.
/// </summary>
public class GifTexture : MonoBehaviour
{
    public delegate void PlayEndBack(GameObject obj);

    public Sprite[] frames;
    public float frameTime = 0.1f;
    public float rate = 1f;
    public bool _playGifing = true;
    public PlayEndBack _playEndBack;

    private float played;

    void Update()
    {
        if (!_playGifing)
            return;
        played += Time.deltaTime * rate;
        int frame = (int)(played / frameTime);
        if (frame < frames.Length)
        {
            GetComponent<Image>().sprite = frames[frame];
            return;
        }
        _playGifing = false;
        played = 0;
        if (_playEndBack != null)
            _playEndBack(gameObject);
    }
}
