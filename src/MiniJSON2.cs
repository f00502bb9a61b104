using System.Collections;
using System.Text.Json;

/// <summary>
/// JSON text to objects: objects become Hashtable, arrays ArrayList, numbers double, and
/// true/false/null bool and null. Returns null when the text is not valid JSON. jsonEncode writes
/// dictionaries, lists, numbers, strings, enums (as numbers) and records (public fields and
/// properties) as JSON text.
/// </summary>
public class MiniJSON2
{
    static readonly JsonSerializerOptions mEncodeOptions = new JsonSerializerOptions { IncludeFields = true };

    public static object jsonDecode(string json)
    {
        if (json == null)
        {
            return null;
        }
        try
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return ToObject(document.RootElement);
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    public static string jsonEncode(object value)
    {
        return JsonSerializer.Serialize(value, mEncodeOptions);
    }

    private static object ToObject(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                Hashtable table = new Hashtable();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    table[property.Name] = ToObject(property.Value);
                }
                return table;
            case JsonValueKind.Array:
                ArrayList list = new ArrayList();
                foreach (JsonElement item in element.EnumerateArray())
                {
                    list.Add(ToObject(item));
                }
                return list;
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                return element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }
}
