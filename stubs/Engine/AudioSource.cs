// Stand-in for Unity's AudioSource (the engine is not here): plays nothing.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
