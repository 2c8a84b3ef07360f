// Part of the Unity engine stand-in (the engine is not here): the live objects and the Awake/OnEnable/OnDisable rules.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Scene
    {
        internal static readonly List<GameObject> s_All = new List<GameObject>();
        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();

        internal static void Register(GameObject go)
        {
            s_All.Add(go);
            s_Roots.Add(go);
        }

        // Every live object, depth-first in hierarchy order.
        internal static List<GameObject> Walk()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in s_Roots.ToArray())
            {
                AddSubtree(root, list);
            }
            return list;
        }

        internal static List<GameObject> Subtree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            AddSubtree(go, list);
            return list;
        }

        private static void AddSubtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.m_Children)
            {
                AddSubtree(child.gameObject, list);
            }
        }

        // Every MonoBehaviour on a live object, in hierarchy order.
        internal static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Walk())
            {
                foreach (Component component in go.m_Components)
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null)
                    {
                        list.Add(behaviour);
                    }
                }
            }
            return list;
        }

        // Makes a change (active flag or parent) to a subtree, then sends OnDisable to what went inactive and
        // Awake/OnEnable, depth-first, to what became active. Rechecks before every call, since a message may
        // itself deactivate objects.
        internal static void ChangeHierarchy(GameObject top, Action change)
        {
            List<GameObject> subtree = Subtree(top);
            bool[] before = new bool[subtree.Count];
            for (int i = 0; i < subtree.Count; i++)
            {
                before[i] = subtree[i].activeInHierarchy;
            }
            change();
            List<Component> activated = new List<Component>();
            for (int i = 0; i < subtree.Count; i++)
            {
                bool now = subtree[i].activeInHierarchy;
                if (before[i] && !now)
                {
                    Deactivated(subtree[i]);
                }
                else if (!before[i] && now)
                {
                    activated.AddRange(subtree[i].m_Components);
                }
            }
            foreach (Component component in activated)
            {
                ActivateComponent(component);
            }
        }

        internal static void ActivateComponent(Component component)
        {
            if (!IsActive(component))
            {
                return;
            }
            if (!component.m_Awoken)
            {
                component.m_Awoken = true;
                Messages.Send(component, "Awake");
            }
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null && behaviour.m_Enabled && !behaviour.m_Live && IsActive(component))
            {
                behaviour.m_Live = true;
                Messages.Send(component, "OnEnable");
            }
        }

        private static bool IsActive(Component component)
        {
            return component.m_GameObject != null && component.m_GameObject.activeInHierarchy;
        }

        internal static void DisableBehaviour(Behaviour behaviour)
        {
            if (behaviour.m_Live)
            {
                behaviour.m_Live = false;
                Messages.Send(behaviour, "OnDisable");
            }
        }

        private static void Deactivated(GameObject go)
        {
            foreach (Component component in go.m_Components.ToArray())
            {
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null)
                {
                    DisableBehaviour(behaviour);
                }
                MonoBehaviour monoBehaviour = component as MonoBehaviour;
                if (monoBehaviour != null)
                {
                    monoBehaviour.StopAllCoroutines();
                }
            }
        }
    }
}
