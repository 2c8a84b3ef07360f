// Stand-in for Unity's Object (the engine is not here): names and Instantiate.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Object, == is not overloaded here, so null tests compare references only.
    /// </summary>
    public class Object
    {
        private string m_Name = string.Empty;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return m_Name;
        }

        internal virtual void SetName(string value)
        {
            m_Name = value ?? string.Empty;
        }

        public static Object Instantiate(Object original)
        {
            if ((object)original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return Cloner.Clone(original);
        }
    }
}
