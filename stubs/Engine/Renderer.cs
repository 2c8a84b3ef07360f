// Stand-in for Unity's Renderer (the engine is not here): draws nothing, keeps its material.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material m_Instance;

        // This renderer's own material, made on first use.
        public Material material
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new Material();
                }
                return m_Instance;
            }
        }
    }
}
