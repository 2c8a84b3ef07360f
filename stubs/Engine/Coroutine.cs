// Stand-in for Unity's Coroutine (the engine is not here): a running routine with a stack of nested routines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        private enum Wait
        {
            NextFrame,
            Seconds,
            EndOfFrame
        }

        private readonly MonoBehaviour m_Owner;
        // The innermost running routine is on top; a yielded IEnumerator runs to its end before its caller goes on.
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        private Wait m_Wait;
        private double m_ResumeTime;
        private int m_YieldFrame;
        internal bool m_Done;

        // Float steps such as 0.1f do not add up exactly; a wait this close to its end counts as over.
        private const double TimeTolerance = 1e-5;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        // Whether the frame's coroutine pass should resume it (never in the frame it yielded in).
        internal bool IsReady(int frame, double time)
        {
            if (m_Done || m_Wait == Wait.EndOfFrame || frame <= m_YieldFrame)
            {
                return false;
            }
            switch (m_Wait)
            {
                case Wait.Seconds:
                    return time + TimeTolerance >= m_ResumeTime;
                default:
                    return true;
            }
        }

        internal bool IsWaitingForEndOfFrame
        {
            get { return !m_Done && m_Wait == Wait.EndOfFrame; }
        }

        // Runs the routine until it yields something to wait on, or ends.
        internal void Advance()
        {
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Messages.LogException(ex, "coroutine of " + m_Owner.GetType().Name);
                    Finish();
                    return;
                }
                if (m_Done)
                {
                    return;
                }
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0)
                    {
                        Finish();
                        return;
                    }
                    continue;
                }

                object yielded = top.Current;
                m_YieldFrame = Time.frameCount;
                IEnumerator nested = yielded as IEnumerator;
                if (nested != null)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                WaitForSeconds seconds = yielded as WaitForSeconds;
                if (seconds != null)
                {
                    m_Wait = Wait.Seconds;
                    m_ResumeTime = Time.s_Time + seconds.m_Seconds;
                }
                else if (yielded is WaitForEndOfFrame)
                {
                    m_Wait = Wait.EndOfFrame;
                }
                else
                {
                    m_Wait = Wait.NextFrame;
                }
                return;
            }
        }

        internal void Finish()
        {
            if (m_Done)
            {
                return;
            }
            m_Done = true;
            m_Stack.Clear();
            m_Owner.m_Coroutines.Remove(this);
            Scene.s_Coroutines.Remove(this);
        }
    }
}
