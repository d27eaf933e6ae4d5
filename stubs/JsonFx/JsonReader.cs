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
    }

    public class JsonDeserializationException : Exception
    {
        public JsonDeserializationException(string message, Exception innerException) : base(message, innerException) { }
    }
}
