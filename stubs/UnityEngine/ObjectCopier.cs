// Part of the engine stand-in (not a Unity type): Object.Instantiate. Copies a GameObject tree with its
// components (their serialized fields; engine components' own state), re-pointing references that point
// inside the copied tree to the copies, then wakes the copy as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class ObjectCopier
    {
        private const int MaxDepth = 7; // Unity's serialization depth limit for nested plain classes

        internal static Object Instantiate(Object original, Transform parent)
        {
            GameObject srcRoot = original as GameObject;
            if (srcRoot == null && original is Component comp) srcRoot = comp.gameObject;
            if (srcRoot == null)
            {
                // An asset such as a Material: a plain copy.
                Object clone = original.ShallowClone();
                clone.m_Destroyed = false;
                clone.m_DestroyPending = false;
                clone.name = original.name + "(Clone)";
                return clone;
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyTree(srcRoot, map, pairs);
            copy.name = srcRoot.name + "(Clone)";

            foreach (KeyValuePair<Component, Component> p in pairs)
                CopyComponentFields(p.Key, p.Value, map);

            if (parent != null)
            {
                copy.transform.m_Parent = parent;
                parent.m_Children.Add(copy.transform);
            }
            if (copy.activeInHierarchy) Lifecycle.Activate(copy);

            return original is GameObject ? copy : map[original];
        }

        private static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var dst = new GameObject(src.name);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = dst;
            map[src.transform] = dst.transform;
            pairs.Add(new KeyValuePair<Component, Component>(src.transform, dst.transform));
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var c2 = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.AttachComponent(c2);
                map[c] = c2;
                pairs.Add(new KeyValuePair<Component, Component>(c, c2));
            }
            foreach (Transform child in src.transform.m_Children)
            {
                if (child.m_GameObject.m_Destroyed) continue;
                GameObject childCopy = CopyTree(child.m_GameObject, map, pairs);
                childCopy.transform.m_Parent = dst.transform;
                dst.transform.m_Children.Add(childCopy.transform);
            }
            return dst;
        }

        private static void CopyComponentFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).m_Enabled = b.m_Enabled;
            for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                if (SerializedFields.IsEngineType(t))
                {
                    // Engine components: all their own state except bookkeeping ([NonSerialized]); of events, only
                    // the persistent calls (re-pointed), not the runtime listeners.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(src) is UnityEngine.Events.UnityEventBase from && f.GetValue(dst) is UnityEngine.Events.UnityEventBase to)
                        {
                            foreach (KeyValuePair<Object, string> call in from.m_PersistentCalls)
                                to.m_PersistentCalls.Add(new KeyValuePair<Object, string>((Object)CopyValue(call.Key, map, 0), call.Value));
                            continue;
                        }
                        if (SerializedFields.IsNonSerialized(f) || f.IsInitOnly || typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                        f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
                    }
                }
            }
            foreach (FieldInfo f in SerializedFields.Of(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            Type t = value.GetType();
            if (t.IsValueType || value is string) return value;
            if (value is Array arr)
            {
                Array a2 = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) a2.SetValue(CopyValue(arr.GetValue(i), map, depth), i);
                return a2;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l2 = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)value) l2.Add(CopyValue(e, map, depth));
                return l2;
            }
            if (SerializedFields.IsUserSerializableClass(t) && depth < MaxDepth)
            {
                object c = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (ctor != null) c = ctor.Invoke(null);
                foreach (FieldInfo f in SerializedFields.Of(t))
                    f.SetValue(c, CopyValue(f.GetValue(value), map, depth + 1));
                return c;
            }
            return value;
        }
    }
}
