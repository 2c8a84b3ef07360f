// Stand-in for Unity's Material (the engine is not here): a texture.
namespace UnityEngine
{
    public sealed class Material : Object
    {
        public Texture mainTexture { get; set; }
    }
}
