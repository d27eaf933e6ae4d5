// Stand-in for JsonFx.Json.JsonReader (JsonFx 1.x API used by the game's scripts), handing on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonFx.Json
{
    public class JsonReader
    {
        private readonly string m_Input;

        public JsonReader(string input) { m_Input = input ?? ""; }
        public JsonReader(TextReader input) { m_Input = input.ReadToEnd(); }

        /// <summary>Reads the input as a T; members missing from the input keep their initial values.</summary>
        public T Deserialize<T>() { return (T)Deserialize(typeof(T)); }

        public object Deserialize(Type type)
        {
            try
            {
                object result = JsonConvert.DeserializeObject(m_Input, type, JsonFxSettings.Settings);
                if (result == null && type.IsValueType) return Activator.CreateInstance(type);
                return result;
            }
            catch (JsonException e)
            {
                throw new JsonDeserializationException(e.Message, e);
            }
        }

        /// <summary>Untyped: objects as Dictionary&lt;string, object&gt;, arrays as object[], numbers as int/long/double.</summary>
        public object Deserialize()
        {
            try { return Plain(JToken.Parse(m_Input)); }
            catch (JsonException e) { throw new JsonDeserializationException(e.Message, e); }
        }

        private static object Plain(JToken t)
        {
            switch (t.Type)
            {
                case JTokenType.Object:
                    var d = new Dictionary<string, object>();
                    foreach (JProperty p in ((JObject)t).Properties()) d[p.Name] = Plain(p.Value);
                    return d;
                case JTokenType.Array:
                    var list = new List<object>();
                    foreach (JToken e in (JArray)t) list.Add(Plain(e));
                    return list.ToArray();
                case JTokenType.Integer:
                    long l = (long)t;
                    return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)t).Value;
            }
        }
    }

    public class JsonDeserializationException : Exception
    {
        public JsonDeserializationException(string message, Exception innerException) : base(message, innerException) { }
    }
}
