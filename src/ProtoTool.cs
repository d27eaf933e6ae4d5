using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads the design tables: each is the JSON text asset Resources/ConfigData/&lt;name&gt;, shaped
/// {"tlist":[row, ...]}, and a table's rows are keyed by one of their columns.
/// </summary>
public static class ProtoTool
{
    public static T Load<T>(string name)
    {
        TextAsset asset = ResourceManager.GetInstance().LoadText("ConfigData/" + name, name);
        return new JsonFx.Json.JsonReader(asset.text).Deserialize<T>();
    }

    /// <summary>
    /// Keys every row by the field or property named keyField; a later row with the same key
    /// replaces an earlier one.
    /// </summary>
    public static Dictionary<K, V> BuildMap<K, V>(string keyField, List<V> list)
    {
        Dictionary<K, V> map = new Dictionary<K, V>();
        FieldInfo field = typeof(V).GetField(keyField);
        PropertyInfo property = field == null ? typeof(V).GetProperty(keyField) : null;
        foreach (V row in list)
        {
            object key = field != null ? field.GetValue(row) : property.GetValue(row, null);
            map[(K)key] = row;
        }
        return map;
    }
}
