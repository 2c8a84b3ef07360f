// Stand-in for Unity's Renderer (the engine is not here): draws nothing, keeps its material.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material sharedMaterial;
        private Material m_Instance;

        // This renderer's own copy of the shared material, made on first use.
        public Material material
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
                    m_Instance.name = m_Instance.name + " (Instance)";
                    sharedMaterial = m_Instance;
                }
                return m_Instance;
            }
        }
    }
}
