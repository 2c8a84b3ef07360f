// Stand-in for Unity's Transform (the engine is not here): parent, children, position and scale (rotation is kept as angles only).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        private Vector3 m_LocalPosition = Vector3.zero;
        private Vector3 m_LocalScale = Vector3.one;
        private Vector3 m_EulerAngles = Vector3.zero;

        internal Transform()
        {
        }

        // Setting the parent keeps localPosition; the objects that change activity get their messages.
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                if (ReferenceEquals(value, m_Parent))
                {
                    return;
                }
                Scene.ChangeHierarchy(gameObject, delegate { SetParentRaw(value); });
            }
        }

        internal void SetParentRaw(Transform newParent)
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            else
            {
                Scene.s_Roots.Remove(gameObject);
            }
            m_Parent = newParent;
            if (newParent != null)
            {
                newParent.m_Children.Add(this);
            }
            else
            {
                Scene.s_Roots.Add(gameObject);
            }
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 eulerAngles
        {
            get { return m_EulerAngles; }
            set { m_EulerAngles = Wrap(value); }
        }

        public Vector3 lossyScale
        {
            get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        // World position: the parent's position plus its world scale times localPosition (rotation ignored).
        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + Vector3.Scale(m_Parent.lossyScale, m_LocalPosition); }
            set
            {
                if (m_Parent == null)
                {
                    m_LocalPosition = value;
                    return;
                }
                Vector3 offset = value - m_Parent.position;
                Vector3 scale = m_Parent.lossyScale;
                m_LocalPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        // Turns by angle degrees about the axis (kept as Euler angles: exact for the x, y and z axes).
        public void Rotate(Vector3 axis, float angle)
        {
            float length = (float)System.Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            Rotate(axis * (angle / length));
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = m_EulerAngles + eulers;
        }

        private static Vector3 Wrap(Vector3 angles)
        {
            return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));
        }

        private static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0f ? angle + 360f : angle;
        }
    }
}
