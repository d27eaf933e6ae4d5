// Stand-in for UnityEngine.Events.UnityEventBase, UnityEvent and UnityEvent<T0>: the
// persistent calls a view sets up (a target object and the name of its public method), then the runtime
// listeners in the order added (exceptions reach the caller of Invoke).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Listeners = new List<Delegate>();
        internal readonly List<KeyValuePair<Object, string>> m_PersistentCalls = new List<KeyValuePair<Object, string>>();

        protected void AddDelegate(Delegate d) { if (d != null) m_Listeners.Add(d); }

        protected void RemoveDelegate(Delegate d)
        {
            int i = m_Listeners.LastIndexOf(d);
            if (i >= 0) m_Listeners.RemoveAt(i);
        }

        /// <summary>Calls set up in the view (the editor's listeners).</summary>
        public int GetPersistentEventCount() { return m_PersistentCalls.Count; }
        public Object GetPersistentTarget(int index) { return m_PersistentCalls[index].Key; }
        public string GetPersistentMethodName(int index) { return m_PersistentCalls[index].Value; }

        /// <summary>Calls each persistent call's method, with args when it takes them, else without.</summary>
        protected void InvokePersistent(params object[] args)
        {
            foreach (KeyValuePair<Object, string> call in m_PersistentCalls.ToArray())
            {
                if (Object.IsNull(call.Key)) continue;
                foreach (MethodInfo m in call.Key.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name != call.Value || (n != 0 && n != args.Length)) continue;
                    try { m.Invoke(call.Key, n == 0 ? null : args); }
                    catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                    break;
                }
            }
        }

        protected Delegate[] Snapshot() { return m_Listeners.ToArray(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddDelegate(call); }
        public void RemoveListener(UnityAction call) { RemoveDelegate(call); }

        public void Invoke()
        {
            InvokePersistent();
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
            InvokePersistent(arg0);
            foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
