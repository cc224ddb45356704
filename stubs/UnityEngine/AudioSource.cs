// Stand-in for UnityEngine.AudioSource: nothing is heard here; it keeps what it was told to play.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        /// <summary>The clip last started, for a reader of the scene.</summary>
        public AudioClip lastPlayed { get; private set; }

        public void Play() { lastPlayed = clip; }

        public void PlayOneShot(AudioClip oneShot) { lastPlayed = oneShot; }
    }
}
