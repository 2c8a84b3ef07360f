// Stand-in for Unity's Input (the engine is not here): keys pressed through EngineHost.KeyDown/KeyUp.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        // Held from KeyDown until KeyUp.
        public static bool GetKey(KeyCode key)
        {
            return s_Held.Contains(key);
        }

        // True until the end of the next Step after KeyDown.
        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        internal static void Press(KeyCode key)
        {
            s_Held.Add(key);
            s_Down.Add(key);
        }

        internal static void Release(KeyCode key)
        {
            s_Held.Remove(key);
        }

        internal static void EndFrame()
        {
            s_Down.Clear();
        }
    }
}
