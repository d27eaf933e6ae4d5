// Stand-in for UnityEngine.Coroutine and the yield instructions (YieldInstruction, WaitForSeconds,
// WaitForEndOfFrame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    /// <summary>A running coroutine: the stack of its nested enumerators and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;

        // What the coroutine waits for before its next step.
        internal int m_ResumeFrame;
        internal double m_ResumeTime = double.NegativeInfinity;
        internal int m_EndOfFrameTarget = -1;
        internal Coroutine m_WaitFor;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
