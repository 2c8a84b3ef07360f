// Stand-in for Unity's Texture (the engine is not here): the base of images.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
