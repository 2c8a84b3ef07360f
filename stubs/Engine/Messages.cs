// Part of the Unity engine stand-in (the engine is not here): finds and calls messages such as Awake or Update by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        // The parameterless method of that name on the type or its nearest base type, any access level; null if none.
        internal static MethodInfo Find(Type type, string name)
        {
            Dictionary<string, MethodInfo> methods;
            if (!s_Cache.TryGetValue(type, out methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                s_Cache[type] = methods;
            }
            MethodInfo method;
            if (!methods.TryGetValue(name, out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, Flags, null, Type.EmptyTypes, null);
                    if (method != null && method.IsGenericMethodDefinition)
                    {
                        method = null;
                    }
                }
                methods[name] = method;
            }
            return method;
        }

        // Calls the message if the component has it; an exception is logged, as Unity does. A returned
        // IEnumerator (IEnumerator Start) runs as a coroutine.
        internal static void Send(Component component, string name)
        {
            MethodInfo method = Find(component.GetType(), name);
            if (method == null)
            {
                return;
            }
            object result;
            try
            {
                result = method.Invoke(component, null);
            }
            catch (TargetInvocationException ex)
            {
                LogException(ex.InnerException ?? ex, component.GetType().Name + "." + name);
                return;
            }
            IEnumerator routine = result as IEnumerator;
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (routine != null && behaviour != null)
            {
                behaviour.StartCoroutine(routine);
            }
        }

        internal static void LogException(Exception ex, string where)
        {
            string frame = string.Empty;
            if (ex.StackTrace != null)
            {
                string[] lines = ex.StackTrace.Split('\n');
                frame = " " + lines[0].Trim();
            }
            Debug.LogError("Exception in " + where + ": " + ex.GetType().Name + ": " + ex.Message + frame);
        }
    }
}
