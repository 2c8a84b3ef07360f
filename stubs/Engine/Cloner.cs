// Part of the Unity engine stand-in (the engine is not here): Instantiate's deep copy of an object tree.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // The game instantiates GameObjects only.
        internal static Object Clone(Object original)
        {
            return CloneTree((GameObject)original, new Dictionary<Object, Object>());
        }

        // The copy is built inactive, its fields are copied with references inside the tree pointed at the
        // copies, and only then is it activated (Awake, OnEnable) if the original's root is active.
        private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject root = CopyObjects(original, null, map);
            root.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                Component source = pair.Key as Component;
                if (source != null && !(source is Transform))
                {
                    CopyFields(source, (Component)pair.Value, map);
                }
            }
            if (original.activeSelf)
            {
                root.SetActive(true);
            }
            return root;
        }

        private static GameObject CopyObjects(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.m_ActiveSelf = parent == null ? false : original.activeSelf;
            if (parent != null)
            {
                copy.transform.SetParentRaw(parent);
            }
            map[original] = copy;
            Transform from = original.transform;
            Transform to = copy.transform;
            map[from] = to;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.eulerAngles = from.eulerAngles;
            foreach (Component component in original.m_Components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component made = copy.CreateComponent(component.GetType());
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null)
                {
                    ((Behaviour)made).m_Enabled = behaviour.m_Enabled;
                }
                map[component] = made;
            }
            foreach (Transform child in from.m_Children)
            {
                CopyObjects(child.gameObject, to, map);
            }
            return copy;
        }

        // Public fields and [SerializeField] ones, declared below the engine's own base classes; not
        // delegates, [NonSerialized] or readonly fields.
        private static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != null && !IsEngineBase(type); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(FieldFlags))
                {
                    if (field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        continue;
                    }
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false))
                    {
                        continue;
                    }
                    field.SetValue(target, Remap(field.GetValue(source), map));
                }
            }
        }

        private static bool IsEngineBase(Type type)
        {
            return type == typeof(MonoBehaviour) || type == typeof(Behaviour) || type == typeof(Component) || type == typeof(Object);
        }

        // A GameObject or Component of the copied tree becomes its copy; anything else is kept as it is.
        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object engineObject = value as Object;
            if ((object)engineObject != null)
            {
                Object copy;
                return map.TryGetValue(engineObject, out copy) ? copy : value;
            }
            return value;
        }
    }
}
