// Stand-in for UnityEngine.Events.UnityEventBase, UnityEvent, UnityEvent<T0> and UnityEvent<T0,T1>: lists of
// runtime listeners, called in the order added (exceptions reach the caller of Invoke).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Listeners = new List<Delegate>();

        protected void AddDelegate(Delegate d) { if (d != null) m_Listeners.Add(d); }

        protected void RemoveDelegate(Delegate d)
        {
            int i = m_Listeners.LastIndexOf(d);
            if (i >= 0) m_Listeners.RemoveAt(i);
        }

        public void RemoveAllListeners() { m_Listeners.Clear(); }

        /// <summary>Listeners added in the editor (always none here).</summary>
        public int GetPersistentEventCount() { return 0; }

        /// <summary>Number of listeners added with AddListener. Not Unity API.</summary>
        public int listenerCount { get { return m_Listeners.Count; } }

        protected Delegate[] Snapshot() { return m_Listeners.ToArray(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddDelegate(call); }
        public void RemoveListener(UnityAction call) { RemoveDelegate(call); }

        public void Invoke()
        {
            foreach (Delegate d in Snapshot()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveDelegate(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { RemoveDelegate(call); }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0, T1>)d)(arg0, arg1);
        }
    }
}
