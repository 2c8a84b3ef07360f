// Stand-in for Unity's AudioClip (the engine is not here): a named sound with no samples.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }
}
