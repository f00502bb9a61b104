using System;
using System.Collections;
using System.Globalization;
using System.Text;

/// <summary>
/// JSON text to objects: objects become Hashtable, arrays ArrayList, numbers double, and
/// true/false/null bool and null. Returns null when the text is not valid JSON. jsonEncode writes
/// dictionaries, lists, numbers, strings, enums (as numbers) and records (public fields and
/// read-write properties) as JSON text.
/// </summary>
public class MiniJSON2
{
    public static object jsonDecode(string json)
    {
        if (json == null)
        {
            return null;
        }
        int index = 0;
        bool success = true;
        object value = ParseValue(json, ref index, ref success);
        if (!success)
        {
            return null;
        }
        SkipWhitespace(json, ref index);
        if (index < json.Length)
        {
            return null;
        }
        return value;
    }

    public static string jsonEncode(object value)
    {
        StringBuilder sb = new StringBuilder();
        EncodeValue(value, sb);
        return sb.ToString();
    }

    private static void EncodeValue(object value, StringBuilder sb)
    {
        if (value == null)
        {
            sb.Append("null");
        }
        else if (value is string || value is char)
        {
            EncodeString(value.ToString(), sb);
        }
        else if (value is bool)
        {
            sb.Append((bool)value ? "true" : "false");
        }
        else if (value is Enum)
        {
            sb.Append(Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
        }
        else if (value is float || value is double || value is decimal)
        {
            sb.Append(Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
        }
        else if (value.GetType().IsPrimitive)
        {
            sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
        else if (value is IDictionary)
        {
            IDictionary dic = (IDictionary)value;
            sb.Append('{');
            bool first = true;
            foreach (DictionaryEntry entry in dic)
            {
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                EncodeString(Convert.ToString(entry.Key, CultureInfo.InvariantCulture), sb);
                sb.Append(':');
                EncodeValue(entry.Value, sb);
            }
            sb.Append('}');
        }
        else if (value is IEnumerable)
        {
            sb.Append('[');
            bool first = true;
            foreach (object item in (IEnumerable)value)
            {
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                EncodeValue(item, sb);
            }
            sb.Append(']');
        }
        else
        {
            sb.Append('{');
            bool first = true;
            foreach (System.Reflection.FieldInfo field in value.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                EncodeString(field.Name, sb);
                sb.Append(':');
                EncodeValue(field.GetValue(value), sb);
            }
            foreach (System.Reflection.PropertyInfo property in value.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                EncodeString(property.Name, sb);
                sb.Append(':');
                EncodeValue(property.GetValue(value, null), sb);
            }
            sb.Append('}');
        }
    }

    private static void EncodeString(string text, StringBuilder sb)
    {
        sb.Append('"');
        foreach (char c in text)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < ' ')
                    {
                        sb.Append("\\u").Append(((int)c).ToString("x4"));
                    }
                    else
                    {
                        sb.Append(c);
                    }
                    break;
            }
        }
        sb.Append('"');
    }

    private static void SkipWhitespace(string json, ref int index)
    {
        while (index < json.Length && char.IsWhiteSpace(json[index]))
        {
            index++;
        }
    }

    private static object ParseValue(string json, ref int index, ref bool success)
    {
        SkipWhitespace(json, ref index);
        if (index >= json.Length)
        {
            success = false;
            return null;
        }
        char c = json[index];
        if (c == '{')
        {
            return ParseObject(json, ref index, ref success);
        }
        if (c == '[')
        {
            return ParseArray(json, ref index, ref success);
        }
        if (c == '"')
        {
            return ParseString(json, ref index, ref success);
        }
        if (c == '-' || (c >= '0' && c <= '9'))
        {
            return ParseNumber(json, ref index, ref success);
        }
        if (string.CompareOrdinal(json, index, "true", 0, 4) == 0)
        {
            index += 4;
            return true;
        }
        if (string.CompareOrdinal(json, index, "false", 0, 5) == 0)
        {
            index += 5;
            return false;
        }
        if (string.CompareOrdinal(json, index, "null", 0, 4) == 0)
        {
            index += 4;
            return null;
        }
        success = false;
        return null;
    }

    private static Hashtable ParseObject(string json, ref int index, ref bool success)
    {
        Hashtable table = new Hashtable();
        index++;
        SkipWhitespace(json, ref index);
        if (index < json.Length && json[index] == '}')
        {
            index++;
            return table;
        }
        while (success)
        {
            SkipWhitespace(json, ref index);
            if (index >= json.Length || json[index] != '"')
            {
                success = false;
                return null;
            }
            string key = ParseString(json, ref index, ref success);
            SkipWhitespace(json, ref index);
            if (!success || index >= json.Length || json[index] != ':')
            {
                success = false;
                return null;
            }
            index++;
            object value = ParseValue(json, ref index, ref success);
            if (!success)
            {
                return null;
            }
            table[key] = value;
            SkipWhitespace(json, ref index);
            if (index >= json.Length)
            {
                success = false;
                return null;
            }
            if (json[index] == ',')
            {
                index++;
            }
            else if (json[index] == '}')
            {
                index++;
                return table;
            }
            else
            {
                success = false;
            }
        }
        return null;
    }

    private static ArrayList ParseArray(string json, ref int index, ref bool success)
    {
        ArrayList list = new ArrayList();
        index++;
        SkipWhitespace(json, ref index);
        if (index < json.Length && json[index] == ']')
        {
            index++;
            return list;
        }
        while (success)
        {
            object value = ParseValue(json, ref index, ref success);
            if (!success)
            {
                return null;
            }
            list.Add(value);
            SkipWhitespace(json, ref index);
            if (index >= json.Length)
            {
                success = false;
                return null;
            }
            if (json[index] == ',')
            {
                index++;
            }
            else if (json[index] == ']')
            {
                index++;
                return list;
            }
            else
            {
                success = false;
            }
        }
        return null;
    }

    private static string ParseString(string json, ref int index, ref bool success)
    {
        StringBuilder sb = new StringBuilder();
        index++;
        while (index < json.Length)
        {
            char c = json[index++];
            if (c == '"')
            {
                return sb.ToString();
            }
            if (c != '\\')
            {
                sb.Append(c);
                continue;
            }
            if (index >= json.Length)
            {
                break;
            }
            c = json[index++];
            switch (c)
            {
                case 'b': sb.Append('\b'); break;
                case 'f': sb.Append('\f'); break;
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 't': sb.Append('\t'); break;
                case 'u':
                    if (index + 4 > json.Length)
                    {
                        success = false;
                        return null;
                    }
                    sb.Append((char)int.Parse(json.Substring(index, 4), NumberStyles.HexNumber));
                    index += 4;
                    break;
                default: sb.Append(c); break;
            }
        }
        success = false;
        return null;
    }

    private static object ParseNumber(string json, ref int index, ref bool success)
    {
        int start = index;
        while (index < json.Length && "0123456789+-.eE".IndexOf(json[index]) >= 0)
        {
            index++;
        }
        double number;
        if (!double.TryParse(json.Substring(start, index - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            success = false;
            return null;
        }
        return number;
    }
}
