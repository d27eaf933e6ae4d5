// Part of the JsonFx stand-in: the Newtonsoft.Json settings that give JsonFx 1.x behaviour, and JsonFx's
// [JsonIgnore] attribute.
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace JsonFx.Json
{
    /// <summary>Leaves a field or property out of JSON (JsonFx's own attribute).</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class JsonIgnoreAttribute : Attribute { }

    internal static class JsonFxSettings
    {
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new Resolver(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            NullValueHandling = NullValueHandling.Include,
            TypeNameHandling = TypeNameHandling.None,
        };

        private sealed class Resolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                if (member.IsDefined(typeof(JsonIgnoreAttribute), true)) p.Ignored = true;
                // Engine objects (windows, components) are never part of saved data.
                if (p.PropertyType != null && typeof(UnityEngine.Object).IsAssignableFrom(p.PropertyType)) p.Ignored = true;
                // JsonFx writes only properties it can read back.
                if (member is PropertyInfo prop && (!prop.CanWrite || prop.GetSetMethod() == null)) p.Ignored = true;
                if (member is PropertyInfo ip && ip.GetIndexParameters().Length > 0) p.Ignored = true;
                return p;
            }
        }
    }
}
