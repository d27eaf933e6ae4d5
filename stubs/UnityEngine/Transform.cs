// Stand-in for UnityEngine.Transform (engine API used by the game's scripts): the parent/child tree with a
// local position, scale and rotation (no world matrices: position is the sum of local positions).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();

        private Vector3 m_LocalPosition = Vector3.zero;
        private Vector3 m_LocalScale = Vector3.one;
        private Vector3 m_LocalEulerAngles = Vector3.zero;

        internal Transform() { }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_Parent)) return;
            for (Transform t = parent; t != null; t = t.m_Parent)
                if (ReferenceEquals(t, this)) throw new InvalidOperationException("A transform cannot be its own ancestor.");
            GameObject go = m_GameObject;
            bool before = go.activeInHierarchy;
            Vector3 world = position;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = parent;
            if (parent != null) parent.m_Children.Add(this);
            if (worldPositionStays) position = world;
            Lifecycle.OnHierarchyActivityMaybeChanged(go, before);
        }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
            return m_Children[index];
        }

        /// <summary>A direct child by name, or a path of names separated by '/'.</summary>
        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.m_Children)
                    if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        // The old API name (newer Unity removed it in favour of Find).
        public Transform FindChild(string n) { return Find(n); }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        /// <summary>World position, simplified to the sum of the local positions up the tree.</summary>
        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 eulerAngles
        {
            get { return m_Parent == null ? m_LocalEulerAngles : m_Parent.eulerAngles + m_LocalEulerAngles; }
            set { m_LocalEulerAngles = m_Parent == null ? value : value - m_Parent.eulerAngles; }
        }

        /// <summary>Rotates by angle degrees about axis (kept as accumulated Euler angles).</summary>
        public void Rotate(Vector3 axis, float angle)
        {
            m_LocalEulerAngles = Wrap(m_LocalEulerAngles + axis.normalized * angle);
        }

        private static Vector3 Wrap(Vector3 v)
        {
            return new Vector3(Mathf.Repeat(v.x, 360f), Mathf.Repeat(v.y, 360f), Mathf.Repeat(v.z, 360f));
        }

        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
    }
}
