// Stand-in for UnityEngine.Object (engine API used by the game's scripts): names, Destroy, Instantiate and
// Unity's "a destroyed object equals null" comparison.
using System;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] private string m_Name = "";
        // Set when Destroy has been applied; such an object compares equal to null.
        [NonSerialized] internal bool m_Destroyed;
        // Set between Destroy and the end of the frame that applies it.
        [NonSerialized] internal bool m_DestroyPending;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value ?? ""; }

        public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>Destroys a GameObject (with its children) or a component at the end of the frame.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Destroys the object once <paramref name="t"/> seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            PlayerLoop.ScheduleDestroy(obj, t);
        }

        /// <summary>No scenes are loaded or unloaded here, so every object already survives.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>Copies a GameObject tree (or the tree of a component, returning the copied component).</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, parent);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            return ObjectCopier.Instantiate(original, parent);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in PlayerLoop.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type == typeof(GameObject)) return go;
                Component c = go.GetComponent(type);
                if (c != null && (!(c is Behaviour) || ((Behaviour)c).enabled)) return c;
            }
            return null;
        }

        /// <summary>Copies the engine-free part of this object (used by Instantiate).</summary>
        internal Object ShallowClone() { return (Object)MemberwiseClone(); }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            return other == null && IsNull(this);
        }

        public override int GetHashCode() { return GetInstanceID(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }
}
