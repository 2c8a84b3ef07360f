// Stand-in for Unity's Texture2D (the engine is not here): a blank named image.
namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
    }
}
