// Stand-in for the MiniJsonExtensions helpers that ship with MiniJSON in some SDK packages:
// short forms of MiniJSON.Json for strings.
using System.Collections.Generic;

public static class MiniJsonExtensions
{
    /// <summary>
    /// The JSON object in json as a dictionary (null when json is not an object).
    /// </summary>
    public static Dictionary<string, object> dictionaryFromJson(this string json)
    {
        return MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
    }
}
