// Stand-in for JsonFx.Json.JsonWriter (JsonFx 1.x API used by the game's scripts), handing on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace JsonFx.Json
{
    public class JsonWriter
    {
        /// <summary>Public fields and read/write properties; enums as numbers; loops and engine objects skipped.</summary>
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, JsonFxSettings.Settings);
        }
    }
}
