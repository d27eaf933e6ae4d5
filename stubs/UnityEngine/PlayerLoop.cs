// Part of the engine stand-in (our own, not Unity's UnityEngine.LowLevel.PlayerLoop): the frame loop that
// the player program and the tests drive. One Frame() advances the clock by a fixed step and runs Start,
// FixedUpdate, Update, coroutines, the UI mesh rebuild, end-of-frame coroutines and destroys.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>The fixed length of one frame in seconds (1/30 s).</summary>
        public const float FrameStep = 1f / 30f;

        /// <summary>When true, an exception thrown by a message or coroutine is rethrown after being logged
        /// (Unity only logs it, which is the default here too).</summary>
        public static bool ThrowExceptions;

        internal static bool s_InFrame;
        internal static bool s_InEndOfFrame;

        private static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, double>> s_PendingDestroys = new List<KeyValuePair<Object, double>>();

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            s_InFrame = true;
            try
            {
                Time.Advance(FrameStep);

                MonoBehaviour[] behaviours = s_Behaviours.ToArray();
                foreach (MonoBehaviour mb in behaviours)
                {
                    if (mb.m_Started || !mb.m_Awoken || !mb.isActiveAndEnabled) continue;
                    mb.m_Started = true;
                    Lifecycle.Send(mb, "Start");
                }
                SendToStarted(behaviours, "FixedUpdate");
                SendToStarted(behaviours, "Update");
                Coroutines.Advance(false);
                UnityEngine.UI.Graphic.RebuildDirtyGraphics();

                s_InEndOfFrame = true;
                Coroutines.Advance(true);
                s_InEndOfFrame = false;

                ApplyPendingDestroys();
            }
            finally
            {
                s_InFrame = false;
                s_InEndOfFrame = false;
            }
        }

        /// <summary>Runs n frames.</summary>
        public static void Run(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Drives one enumerator synchronously to its end (following nested enumerators and
        /// coroutines it yields), without waiting for frames or time. For tests.</summary>
        public static void RunToEnd(IEnumerator e)
        {
            if (e != null) Coroutines.RunToEnd(e);
        }

        /// <summary>Applies the Destroy calls whose time has come (Frame() does this at its end).</summary>
        public static void ApplyPendingDestroys()
        {
            while (true)
            {
                int i = s_PendingDestroys.FindIndex(p => p.Value <= Time.s_Time + 1e-6);
                if (i < 0) break;
                Object obj = s_PendingDestroys[i].Key;
                s_PendingDestroys.RemoveAt(i);
                Lifecycle.DestroyNow(obj);
            }
        }

        /// <summary>All live GameObjects of the scene (prefab assets excluded), in creation order.</summary>
        public static IList<GameObject> AllGameObjects() { return s_GameObjects.ToArray(); }

        /// <summary>The live GameObjects without a parent, in creation order.</summary>
        public static IList<GameObject> RootGameObjects()
        {
            var roots = new List<GameObject>();
            foreach (GameObject go in s_GameObjects)
                if (go.transform.parent == null) roots.Add(go);
            return roots;
        }

        /// <summary>Destroys every object and clears the clock, input and coroutines (a fresh scene, for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in RootGameObjects()) Lifecycle.DestroyNow(go);
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_PendingDestroys.Clear();
            Coroutines.Reset();
            Time.Reset();
            Input.SetTouches();
        }

        private static void SendToStarted(MonoBehaviour[] behaviours, string message)
        {
            foreach (MonoBehaviour mb in behaviours)
                if (mb.m_Started && mb.isActiveAndEnabled) Lifecycle.Send(mb, message);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            obj.m_DestroyPending = true;
            s_PendingDestroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + Math.Max(0f, delay)));
        }

        internal static void RegisterGameObject(GameObject go) { s_GameObjects.Add(go); }
        internal static void UnregisterGameObject(GameObject go) { s_GameObjects.Remove(go); }
        internal static void RegisterBehaviour(MonoBehaviour mb) { s_Behaviours.Add(mb); }
        internal static void UnregisterBehaviour(MonoBehaviour mb) { s_Behaviours.Remove(mb); }
    }
}
