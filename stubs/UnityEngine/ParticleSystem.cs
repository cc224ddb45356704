// Stand-in for UnityEngine.ParticleSystem: no particles are drawn here; Play runs it for its duration.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        float startedAt = -1f;
        public float duration = 1f;
        public bool playOnAwake = true;

        public bool isPlaying { get { return startedAt >= 0f && Time.time < startedAt + duration; } }

        public void Play() { startedAt = Time.time; }
    }
}
