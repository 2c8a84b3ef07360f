// Stand-in for Unity's Behaviour (the engine is not here): a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        // True between the OnEnable and the OnDisable the engine sent.
        internal bool m_Live;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (value)
                {
                    Scene.ActivateComponent(this);
                }
                else
                {
                    Scene.DisableBehaviour(this);
                }
            }
        }
    }
}
