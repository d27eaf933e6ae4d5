// Part of the engine stand-in (not a Unity type): sends Unity's lifecycle messages (Awake, OnEnable,
// OnDisable, OnDestroy, ...) to MonoBehaviours, finding the methods by name with reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        private static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The most derived parameterless instance method of that name, private ones included.</summary>
        internal static MethodInfo FindMessage(Type type, string message)
        {
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue((type, message), out MethodInfo found)) return found;
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                    if (found != null) break;
                }
                s_Methods[(type, message)] = found;
                return found;
            }
        }

        internal static void Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMessage(mb.GetType(), message);
            if (m == null) return;
            object result;
            try { result = m.Invoke(mb, null); }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                if (PlayerLoop.ThrowExceptions) ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                return;
            }
            // Unity runs "IEnumerator Start()" as a coroutine.
            if (result is System.Collections.IEnumerator routine && mb.isActiveAndEnabled)
                mb.StartCoroutine(routine);
        }

        private static void AwakeIfNeeded(MonoBehaviour mb)
        {
            if (mb.m_Awoken) return;
            mb.m_Awoken = true;
            Send(mb, "Awake");
        }

        private static void Enable(MonoBehaviour mb)
        {
            if (mb.m_OnEnableSent) return;
            mb.m_OnEnableSent = true;
            Send(mb, "OnEnable");
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_OnEnableSent) return;
            mb.m_OnEnableSent = false;
            Send(mb, "OnDisable");
        }

        internal static void OnComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            GameObject go = mb.m_GameObject;
            if (!go.activeInHierarchy) return;
            AwakeIfNeeded(mb);
            if (mb.m_Enabled && !mb.m_Destroyed && go.activeInHierarchy) Enable(mb);
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || mb.m_Destroyed || mb.m_GameObject == null) return;
            if (!mb.m_GameObject.activeInHierarchy || !mb.m_Awoken) return;
            if (mb.m_Enabled) Enable(mb); else Disable(mb);
        }

        /// <summary>Called after a change (SetActive, SetParent) that may have switched the object's activeInHierarchy.</summary>
        internal static void OnHierarchyActivityMaybeChanged(GameObject go, bool before)
        {
            bool after = go.activeInHierarchy;
            if (before == after) return;
            if (after) Activate(go); else Deactivate(go);
        }

        /// <summary>An object that became active in the hierarchy: Awake (first time) and OnEnable, then its children.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                if (!go.activeInHierarchy) return;
                AwakeIfNeeded(mb);
                if (mb.m_Enabled && !mb.m_Destroyed && go.activeInHierarchy) Enable(mb);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                if (child.m_GameObject.activeInHierarchy) Activate(child.m_GameObject);
        }

        /// <summary>An object that became inactive in the hierarchy: OnDisable and its coroutines stop, then its children.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                Disable(mb);
                Coroutines.StopAll(mb);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                Deactivate(child.m_GameObject);
        }

        /// <summary>Destroys a component or a whole GameObject tree now: OnDisable, OnDestroy, then it is gone.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            obj.m_DestroyPending = false;
            if (obj is GameObject go)
            {
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
                DestroyTree(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.m_GameObject?.m_Components.Remove(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
            foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.m_GameObject);
            go.m_Destroyed = true;
            go.transform.m_Destroyed = true;
            PlayerLoop.UnregisterGameObject(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb)
            {
                Disable(mb);
                Coroutines.StopAll(mb);
                if (mb.m_Awoken) Send(mb, "OnDestroy");
                PlayerLoop.UnregisterBehaviour(mb);
            }
            if (!(c is Transform)) c.m_Destroyed = true;
        }
    }
}
