// Part of the engine stand-in (not a Unity type): builds a prefab from a JSON view file (ARCHITECTURE,
// "Views"). A node is an object whose keys are component type names (simple names, looked up in the loaded
// assemblies), each mapping field names to bindings:
//   - an object: a child built from that node (for a component field, its component of the field's type);
//   - an array: a list or array field takes one element per entry (nodes or references, below, for object
//     fields, values otherwise);
//   - a number N on a list/array of GameObjects or components: N blank child nodes;
//   - a string "Type.Method" on an event (a Button's onClick, a Toggle's onValueChanged): a persistent call to
//     that public method of the nearest component of that type at or above the control;
//   - a string "Type" on a GameObject or component field: the nearest component of that type at or above the
//     object (or its object), as a reference to another object of the prefab; a string with a '/' is instead a
//     path of child names below the object, e.g. "Panel/Button" (a control kept inside a panel it shows with);
//   - any other value: set on the field or property as is (numbers, strings, bools, enums, {"x":..} structs).
// The optional key "GameObject" holds {"name": string, "active": bool, "children": [nodes]}: the object's
// own name and active flag, and extra unbound children (first in child order).
// Then every serialized GameObject/Component field of the game's components (public or [SerializeField],
// not [HideInInspector], base classes included) that the view left unset and that is null gets a blank child
// named after the field carrying that component, to a depth of 3; null arrays/lists become empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    internal static class ViewBuilder
    {
        private const int FillDepth = 3;
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        // Event bindings of the view being built, resolved once its whole tree stands.
        private static readonly List<(UnityEngine.Events.UnityEventBase ev, string call, GameObject go)> s_Calls =
            new List<(UnityEngine.Events.UnityEventBase, string, GameObject)>();
        // References to other objects of the view being built, likewise resolved once the tree stands.
        private static readonly List<(Action<object> set, Type type, string name, GameObject go)> s_Refs =
            new List<(Action<object>, Type, string, GameObject)>();

        internal static GameObject Build(string json, string name, string path)
        {
            JObject root;
            try { root = JObject.Parse(json); }
            catch (Exception e)
            {
                Debug.LogError("View '" + path + "' is not valid JSON: " + e.Message);
                return new GameObject(name, true);
            }
            s_Calls.Clear();
            s_Refs.Clear();
            GameObject built = BuildNode(root, name, null, path);
            foreach ((Action<object> set, Type type, string name, GameObject go) r in s_Refs)
            {
                Component target = null;
                Transform below = r.name.IndexOf('/') >= 0 ? r.go.transform.Find(r.name) : null;
                if (below != null) target = r.type == typeof(GameObject) ? below : below.m_GameObject.GetComponent(r.type);
                for (Transform t = r.go.transform; t != null && target == null && below == null; t = t.m_Parent)
                    target = t.m_GameObject.GetComponent(r.name);
                if (target == null) Debug.LogWarning("View '" + path + "': no component '" + r.name + "' above " + r.go.name);
                else r.set(r.type == typeof(GameObject) ? (object)target.gameObject : target);
            }
            foreach ((UnityEngine.Events.UnityEventBase ev, string call, GameObject go) in s_Calls)
            {
                int dot = call.LastIndexOf('.');
                Component target = null;
                for (Transform t = go.transform; t != null && target == null; t = t.m_Parent)
                    target = t.m_GameObject.GetComponent(call.Substring(0, dot));
                if (target == null) Debug.LogWarning("View '" + path + "': no component for '" + call + "' above " + go.name);
                else ev.m_PersistentCalls.Add(new KeyValuePair<Object, string>(target, call.Substring(dot + 1)));
            }
            return built;
        }

        private static GameObject BuildNode(JObject node, string name, Type wanted, string where)
        {
            var go = new GameObject(name, true);
            var bound = new HashSet<string>();

            if (node["GameObject"] is JObject own)
            {
                if (own["name"] != null) go.name = (string)own["name"];
                if (own["active"] != null) go.m_ActiveSelf = (bool)own["active"];
                if (own["children"] is JArray children)
                {
                    int i = 0;
                    foreach (JToken child in children)
                    {
                        if (child is JObject childNode)
                            Attach(BuildNode(childNode, name + "_" + i, null, where), go);
                        i++;
                    }
                }
            }

            var bindings = new List<KeyValuePair<Component, JObject>>();
            foreach (JProperty prop in node.Properties())
            {
                if (prop.Name == "GameObject") continue;
                Type t = FindComponentType(prop.Name);
                if (t == null)
                {
                    Debug.LogWarning("View '" + where + "': no component type named '" + prop.Name + "'");
                    continue;
                }
                Component c = go.GetComponent(t) ?? go.AddComponent(t);
                if (c != null && prop.Value is JObject fields) bindings.Add(new KeyValuePair<Component, JObject>(c, fields));
            }
            if (wanted != null && wanted != typeof(GameObject) && !wanted.IsAbstract && go.GetComponent(wanted) == null)
                go.AddComponent(wanted);

            foreach (KeyValuePair<Component, JObject> b in bindings)
                foreach (JProperty field in b.Value.Properties())
                {
                    Bind(b.Key, field, go, where);
                    bound.Add(b.Key.GetType().FullName + "." + field.Name);
                }

            Fill(go, 0, bound);
            return go;
        }

        private static void Attach(GameObject child, GameObject parent)
        {
            child.transform.m_Parent = parent.transform;
            parent.transform.m_Children.Add(child.transform);
        }

        private static void Bind(Component c, JProperty field, GameObject go, string where)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(field.Name, all | BindingFlags.DeclaredOnly);
                if (f != null && IsObjectRef(f.FieldType) && field.Value.Type == JTokenType.String)
                {
                    s_Refs.Add((v => f.SetValue(c, v), f.FieldType, (string)field.Value, go));
                    return;
                }
                if (f != null)
                {
                    f.SetValue(c, Convert(field.Value, f.FieldType, field.Name, go, where));
                    return;
                }
                PropertyInfo p = t.GetProperty(field.Name, all | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    p.SetValue(c, Convert(field.Value, p.PropertyType, field.Name, go, where));
                    return;
                }
            }
            Debug.LogWarning("View '" + where + "': " + c.GetType().Name + " has no field '" + field.Name + "'");
        }

        private static bool IsObjectRef(Type t)
        {
            return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
        }

        private static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetElementType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
            return null;
        }

        private static object Convert(JToken value, Type t, string name, GameObject go, string where)
        {
            if (value.Type == JTokenType.Null) return null;
            if (IsObjectRef(t))
            {
                if (value is JObject node)
                {
                    GameObject child = BuildNode(node, name, t, where);
                    Attach(child, go);
                    return t == typeof(GameObject) ? (object)child : child.GetComponent(t);
                }
                Debug.LogWarning("View '" + where + "': field '" + name + "' needs a node object");
                return null;
            }
            if (typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(t) && value.Type == JTokenType.String)
            {
                var ev = (UnityEngine.Events.UnityEventBase)Activator.CreateInstance(t);
                s_Calls.Add((ev, (string)value, go));
                return ev;
            }
            Type elem = ElementType(t);
            if (elem != null)
            {
                var items = new List<object>();
                var refs = new List<(int index, string path)>();
                if (value is JArray arr)
                {
                    foreach (JToken v in arr)
                    {
                        bool isRef = IsObjectRef(elem) && v.Type == JTokenType.String;
                        if (isRef) refs.Add((items.Count, (string)v));
                        items.Add(isRef ? null : Convert(v, elem, name + "_" + items.Count, go, where));
                    }
                }
                else if (value.Type == JTokenType.Integer && IsObjectRef(elem))
                {
                    int n = (int)value;
                    for (int i = 0; i < n; i++) items.Add(Convert(new JObject(), elem, name + "_" + i, go, where));
                }
                else return value.ToObject(t);
                if (t.IsArray)
                {
                    Array a = Array.CreateInstance(elem, items.Count);
                    for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                    foreach ((int index, string path) r in refs) s_Refs.Add((o => a.SetValue(o, r.index), elem, r.path, go));
                    return a;
                }
                var list = (IList)Activator.CreateInstance(t);
                foreach (object o in items) list.Add(o);
                foreach ((int index, string path) r in refs) s_Refs.Add((o => list[r.index] = o, elem, r.path, go));
                return list;
            }
            return value.ToObject(t);
        }

        /// <summary>Gives the unset serialized object fields of the game's components blank children.</summary>
        private static void Fill(GameObject go, int depth, HashSet<string> bound)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (SerializedFields.IsEngineType(c.GetType())) continue;
                foreach (FieldInfo f in SerializedFields.Of(c.GetType()))
                {
                    if (f.IsDefined(typeof(HideInInspector), true)) continue;
                    if (bound != null && bound.Contains(c.GetType().FullName + "." + f.Name)) continue;
                    Type ft = f.FieldType;
                    object current = f.GetValue(c);
                    if (current is Object o && !Object.IsNull(o)) continue;
                    if (current != null && !(current is Object)) continue;

                    if (ft == typeof(string)) { f.SetValue(c, ""); continue; }
                    if (ft.IsArray && ft.GetArrayRank() == 1) { f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
                    if (ElementType(ft) != null) { f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                    if (!Fillable(ft) || depth >= FillDepth) continue;

                    var child = new GameObject(f.Name, true);
                    if (ft != typeof(GameObject) && !typeof(Transform).IsAssignableFrom(ft)) child.AddComponent(ft);
                    Attach(child, go);
                    Fill(child, depth + 1, null);
                    object v = ft == typeof(GameObject) ? child : typeof(Transform).IsAssignableFrom(ft) ? (object)child.transform : child.GetComponent(ft);
                    f.SetValue(c, v);
                }
            }
        }

        private static bool Fillable(Type t)
        {
            if (t == typeof(GameObject) || t == typeof(Transform) || t == typeof(RectTransform)) return true;
            if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract) return false;
            return t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
        }

        /// <summary>A component type by simple (or full) name; game types win over engine types of the same name.</summary>
        internal static Type FindComponentType(string name)
        {
            lock (s_Types)
            {
                if (s_Types.TryGetValue(name, out Type cached)) return cached;
                Type found = null;
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic) continue;
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                    {
                        if (t == null || (t.Name != name && t.FullName != name)) continue;
                        if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract) continue;
                        if (found == null || (SerializedFields.IsEngineType(found) && !SerializedFields.IsEngineType(t))) found = t;
                    }
                }
                if (found != null) s_Types[name] = found;
                return found;
            }
        }
    }
}
