// Stand-in for MiniJSON (Calvin Rien's MiniJSON.Json): JSON text to and from plain objects,
// handed on to System.Text.Json. Deserialize gives Dictionary<string, object> for objects,
// List<object> for arrays, string, long for whole numbers, double for others, bool and null
// (null for text that is not JSON). Serialize takes those and any IDictionary, IList, number,
// bool and null; other objects (enums too) are written as their ToString() in quotes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using (JsonDocument document = JsonDocument.Parse(json))
                    return ToObject(document.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string Serialize(object obj)
        {
            JsonNode node = ToNode(obj);
            return node == null ? "null" : node.ToJsonString();
        }

        static object ToObject(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> table = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject()) table[property.Name] = ToObject(property.Value);
                    return table;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray()) list.Add(ToObject(item));
                    return list;
                case JsonValueKind.String: return element.GetString();
                case JsonValueKind.Number:
                    long whole;
                    if (element.TryGetInt64(out whole)) return whole;
                    return element.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        static JsonNode ToNode(object value)
        {
            if (value == null) return null;
            if (value is string || value is bool || value is double || value is float || value is decimal
                || value is int || value is uint || value is long || value is ulong
                || value is short || value is ushort || value is byte || value is sbyte)
                return JsonValue.Create(value);
            IDictionary dictionary = value as IDictionary;
            if (dictionary != null)
            {
                JsonObject obj = new JsonObject();
                foreach (DictionaryEntry entry in dictionary) obj[entry.Key.ToString()] = ToNode(entry.Value);
                return obj;
            }
            IList list = value as IList;
            if (list != null)
            {
                JsonArray array = new JsonArray();
                foreach (object item in list) array.Add(ToNode(item));
                return array;
            }
            return JsonValue.Create(value.ToString());
        }
    }
}
