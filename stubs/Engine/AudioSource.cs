// Stand-in for Unity's AudioSource (the engine is not here): plays nothing, only counts the plays.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public int PlayCount { get; private set; }

        public void Play()
        {
            PlayCount++;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayCount++;
        }
    }
}
