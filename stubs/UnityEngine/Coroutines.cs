// Part of the engine stand-in (not a Unity type): the scheduler behind MonoBehaviour.StartCoroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Coroutines
    {
        private static readonly List<Coroutine> s_Running = new List<Coroutine>();
        // Small tolerance so that a wait of N steps is not missed by float rounding of the clock.
        private const double TimeEpsilon = 1e-6;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { m_Owner = owner, m_Routine = routine };
            co.m_Stack.Push(routine);
            s_Running.Add(co);
            Step(co); // Unity runs a new coroutine up to its first yield at once.
            return co;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Running.ToArray())
                if (co.m_Owner == owner) Finish(co);
        }

        private static void Finish(Coroutine co)
        {
            co.m_Done = true;
            co.m_Stack.Clear();
            s_Running.Remove(co);
        }

        /// <summary>Resumes the coroutines whose wait is over (endOfFrame: only those waiting for the frame's end).</summary>
        internal static void Advance(bool endOfFrame)
        {
            foreach (Coroutine co in s_Running.ToArray())
            {
                if (co.m_Done) continue;
                if (Object.IsNull(co.m_Owner)) { Finish(co); continue; }
                if (IsReady(co, endOfFrame)) Step(co);
            }
        }

        private static bool IsReady(Coroutine co, bool endOfFrame)
        {
            if (co.m_EndOfFrameTarget >= 0)
                return endOfFrame && Time.frameCount >= co.m_EndOfFrameTarget;
            if (endOfFrame) return false;
            if (co.m_WaitFor != null) return co.m_WaitFor.m_Done;
            return Time.frameCount >= co.m_ResumeFrame && Time.s_Time + TimeEpsilon >= co.m_ResumeTime;
        }

        private static void ClearWait(Coroutine co)
        {
            co.m_ResumeFrame = 0;
            co.m_ResumeTime = double.NegativeInfinity;
            co.m_EndOfFrameTarget = -1;
            co.m_WaitFor = null;
        }

        /// <summary>Runs the coroutine until it yields something to wait for, or ends.</summary>
        private static void Step(Coroutine co)
        {
            ClearWait(co);
            while (!co.m_Done && co.m_Stack.Count > 0)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    if (PlayerLoop.ThrowExceptions) throw;
                    return;
                }
                if (co.m_Done) return; // stopped from inside
                if (!moved) { co.m_Stack.Pop(); continue; }

                object y = top.Current;
                if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                if (y is Coroutine other)
                {
                    if (other.m_Done) continue;
                    co.m_WaitFor = other;
                    return;
                }
                if (y is WaitForSeconds wfs)
                {
                    co.m_ResumeTime = Time.s_Time + wfs.m_Seconds;
                    co.m_ResumeFrame = Time.frameCount + 1;
                    return;
                }
                if (y is WaitForEndOfFrame)
                {
                    co.m_EndOfFrameTarget = PlayerLoop.s_InEndOfFrame || !PlayerLoop.s_InFrame ? Time.frameCount + 1 : Time.frameCount;
                    return;
                }
                // null, WaitForFixedUpdate or any other value: the next frame.
                co.m_ResumeFrame = Time.frameCount + 1;
                return;
            }
            Finish(co);
        }

        /// <summary>Drives an enumerator to its end at once, following nested enumerators and coroutines; waits are skipped.</summary>
        internal static void RunToEnd(IEnumerator e)
        {
            var stack = new Stack<IEnumerator>();
            stack.Push(e);
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                if (y is Coroutine co && !co.m_Done)
                {
                    // Take the coroutine over from the scheduler and finish it here.
                    s_Running.Remove(co);
                    while (co.m_Stack.Count > 0 && !co.m_Done)
                    {
                        IEnumerator inner = co.m_Stack.Pop();
                        RunToEnd(inner);
                    }
                    co.m_Done = true;
                }
            }
        }

        internal static void Reset() { s_Running.Clear(); }
    }
}
