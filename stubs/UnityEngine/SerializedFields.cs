// Part of the engine stand-in (not a Unity type): which fields Unity would serialize, as used by
// Object.Instantiate (what is copied) and by the view builder (what a view may leave to be filled).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        private static readonly Dictionary<Type, FieldInfo[]> s_Cache = new Dictionary<Type, FieldInfo[]>();

        internal static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

#pragma warning disable SYSLIB0050 // the [NonSerialized]/[Serializable] flags are what Unity goes by
        internal static bool IsNonSerialized(FieldInfo f) { return (f.Attributes & FieldAttributes.NotSerialized) != 0; }
        internal static bool IsMarkedSerializable(Type t) { return (t.Attributes & TypeAttributes.Serializable) != 0; }
#pragma warning restore SYSLIB0050

        /// <summary>The serialized instance fields of a game type, base classes included (engine base classes excluded):
        /// public or [SerializeField], not [NonSerialized], not readonly, of a type Unity can serialize.</summary>
        internal static FieldInfo[] Of(Type type)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(type, out FieldInfo[] cached)) return cached;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object) && !IsEngineType(t); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (SerializedFields.IsNonSerialized(f) || f.IsInitOnly || f.IsLiteral) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        if (!IsSerializableType(f.FieldType)) continue;
                        list.Add(f);
                    }
                }
                return s_Cache[type] = list.ToArray();
            }
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableElement(t.GetGenericArguments()[0]);
            if (t.IsValueType) return IsEngineType(t) || SerializedFields.IsMarkedSerializable(t);
            if (typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(t)) return false; // runtime listeners are not copied
            return IsUserSerializableClass(t);
        }

        internal static bool IsUserSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !t.IsGenericType && SerializedFields.IsMarkedSerializable(t)
                && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System", StringComparison.Ordinal)
                && !typeof(Object).IsAssignableFrom(t);
        }

        private static bool IsSerializableElement(Type t)
        {
            return !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializableType(t);
        }
    }
}
