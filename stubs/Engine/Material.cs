// Stand-in for Unity's Material (the engine is not here): a texture and a tint.
namespace UnityEngine
{
    public sealed class Material : Object
    {
        public Material()
        {
            color = Color.white;
        }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
        }

        public Texture mainTexture { get; set; }

        public Color color { get; set; }
    }
}
