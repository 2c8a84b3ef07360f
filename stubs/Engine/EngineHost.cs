// Part of the Unity engine stand-in (the engine is not here): what the host calls to run frames and pass on the player's input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static readonly List<string> s_OpenedUrls = new List<string>();

        // Raised at the start of each Step, after Time advances.
        public static event Action BeforeFrame;

        // Set by Application.Quit().
        public static bool QuitRequested { get; internal set; }

        // Application.OpenURL appends here.
        public static List<string> OpenedUrls
        {
            get { return s_OpenedUrls; }
        }

        // Every live object, active or not (a snapshot).
        public static IEnumerable<GameObject> AllGameObjects
        {
            get { return Scene.s_All.ToArray(); }
        }

        // One frame: time; BeforeFrame; Start; Update; coroutines; LateUpdate; end-of-frame coroutines; keys.
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            RaiseBeforeFrame();

            List<MonoBehaviour> behaviours = Scene.Behaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.m_Started && behaviour.m_Awoken && IsRunning(behaviour))
                {
                    behaviour.m_Started = true;
                    Messages.Send(behaviour, "Start");
                }
            }
            SendToStarted(behaviours, "Update");

            foreach (Coroutine coroutine in Scene.s_Coroutines.ToArray())
            {
                if (coroutine.IsReady(Time.frameCount, Time.s_Time))
                {
                    coroutine.Advance();
                }
            }

            SendToStarted(behaviours, "LateUpdate");

            foreach (Coroutine coroutine in Scene.s_Coroutines.ToArray())
            {
                if (coroutine.IsWaitingForEndOfFrame)
                {
                    coroutine.Advance();
                }
            }

            Input.EndFrame();
        }

        // "OnMouseDown" to the components of go, if it is active in the hierarchy.
        public static void MouseDown(GameObject go)
        {
            if ((object)go != null)
            {
                go.SendMessage("OnMouseDown");
            }
        }

        public static void MouseUp(GameObject go)
        {
            if ((object)go != null)
            {
                go.SendMessage("OnMouseUp");
            }
        }

        // GetKey is true until KeyUp; GetKeyDown is true during the next Step only.
        public static void KeyDown(KeyCode key)
        {
            Input.Press(key);
        }

        public static void KeyUp(KeyCode key)
        {
            Input.Release(key);
        }

        // "OnApplicationQuit" to every live component that has had its Awake, then PlayerPrefs.Save().
        public static void Quit()
        {
            foreach (GameObject go in Scene.Walk())
            {
                foreach (Component component in go.m_Components.ToArray())
                {
                    if (component.m_Awoken)
                    {
                        Messages.Send(component, "OnApplicationQuit");
                    }
                }
            }
            PlayerPrefs.Save();
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return behaviour.m_Enabled && behaviour.m_GameObject != null && behaviour.m_GameObject.activeInHierarchy;
        }

        private static void SendToStarted(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.m_Started && IsRunning(behaviour))
                {
                    Messages.Send(behaviour, message);
                }
            }
        }

        // A handler's exception is logged, as Unity does for engine callbacks, and the others still run.
        private static void RaiseBeforeFrame()
        {
            Action handlers = BeforeFrame;
            if (handlers == null)
            {
                return;
            }
            foreach (Action handler in handlers.GetInvocationList())
            {
                try
                {
                    handler();
                }
                catch (Exception ex)
                {
                    Messages.LogException(ex, "EngineHost.BeforeFrame");
                }
            }
        }
    }
}
