// Stand-in for UnityEngine.GameObject (engine API used by the game's scripts): a named node that holds
// components and a transform, with activation that drives the components' lifecycle messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        private readonly Transform m_Transform;
        internal bool m_ActiveSelf = true;
        // A prefab asset (built by Resources.Load): it is not in the scene, so it gets no messages.
        internal bool m_IsAsset;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            m_IsAsset = isAsset;
            // Every object gets a RectTransform (a Transform), so UI code that casts or asks for one finds it.
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!isAsset) PlayerLoop.RegisterGameObject(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_IsAsset || m_Destroyed) return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }


        public void SetActive(bool value)
        {
            // A destroyed object is left as it is here, whereas Unity throws
            // MissingReferenceException when SetActive is called on it.
            if (m_ActiveSelf == value || m_Destroyed) return;
            bool before = activeInHierarchy;
            m_ActiveSelf = value;
            Lifecycle.OnHierarchyActivityMaybeChanged(this, before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType))
                throw new ArgumentException("AddComponent needs a Component type, got " + componentType);
            if (componentType.IsAbstract)
            {
                Debug.LogError("Cannot add component of abstract type " + componentType.Name);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
                return m_Transform;
            foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                var req = (RequireComponent)a;
                Type r = req.m_Type0;
                if (r != null && GetComponent(r) == null && !r.IsAbstract) AddComponent(r);
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            AttachComponent(c);
            Lifecycle.OnComponentAdded(c);
            return c;
        }

        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb && !m_IsAsset) PlayerLoop.RegisterBehaviour(mb);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T t && !c.m_Destroyed) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
                if (c.GetType().Name == type && !c.m_Destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in m_Components)
                if (c is T t && !c.m_Destroyed) results.Add(t);
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (includeInactive || activeInHierarchy)
            {
                T own = GetComponent<T>();
                if (own != null) return own;
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                T found = child.m_GameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// This walk returns components on inactive objects too, whereas Unity's
        /// GetComponentInParent without arguments skips inactive objects by default.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                T found = t.m_GameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>The first live, active object of that name anywhere in the scene.</summary>
        public static GameObject Find(string name)
        {
            // Only whole names are compared here, so a name holding '/' finds nothing unless an
            // object is called exactly that, whereas Unity treats such a name as a path through
            // the hierarchy.
            foreach (GameObject go in PlayerLoop.AllGameObjects())
                if (go.activeInHierarchy && go.name == name) return go;
            return null;
        }
    }
}
