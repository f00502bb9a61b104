// Stand-in for MiniJSON (Calvin Rien's MiniJSON.Json): JSON text to and from plain objects.
// Deserialize gives Dictionary<string, object> for objects, List<object> for arrays, string,
// long for whole numbers, double for others, bool and null. Serialize takes those and any
// IDictionary, IList, number, bool, char and null; other objects (enums too) are written as
// their ToString() in quotes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            return Parser.Parse(json);
        }

        public static string Serialize(object obj)
        {
            StringBuilder builder = new StringBuilder();
            SerializeValue(obj, builder);
            return builder.ToString();
        }

        sealed class Parser
        {
            readonly string json;
            int index;

            Parser(string jsonString)
            {
                json = jsonString;
            }

            public static object Parse(string jsonString)
            {
                Parser parser = new Parser(jsonString);
                try
                {
                    return parser.ParseValue();
                }
                catch (FormatException)
                {
                    return null;
                }
                catch (IndexOutOfRangeException)
                {
                    return null;
                }
                catch (ArgumentOutOfRangeException)
                {
                    return null;
                }
            }

            void SkipWhite()
            {
                while (index < json.Length && char.IsWhiteSpace(json[index])) index++;
            }

            char Peek
            {
                get
                {
                    SkipWhite();
                    return index < json.Length ? json[index] : '\0';
                }
            }

            object ParseValue()
            {
                char c = Peek;
                switch (c)
                {
                    case '{':
                        return ParseObject();
                    case '[':
                        return ParseArray();
                    case '"':
                        return ParseString();
                    case '\0':
                        return null;
                }
                if (c == '-' || char.IsDigit(c)) return ParseNumber();
                string word = NextWord();
                switch (word)
                {
                    case "true":
                        return true;
                    case "false":
                        return false;
                    case "null":
                        return null;
                }
                throw new FormatException("unexpected " + word);
            }

            string NextWord()
            {
                int start = index;
                while (index < json.Length && char.IsLetter(json[index])) index++;
                return json.Substring(start, index - start);
            }

            Dictionary<string, object> ParseObject()
            {
                Dictionary<string, object> table = new Dictionary<string, object>();
                index++;
                while (true)
                {
                    char c = Peek;
                    if (c == '}')
                    {
                        index++;
                        return table;
                    }
                    if (c == ',')
                    {
                        index++;
                        continue;
                    }
                    if (c != '"') throw new FormatException("expected a name");
                    string name = ParseString();
                    if (Peek != ':') throw new FormatException("expected ':'");
                    index++;
                    table[name] = ParseValue();
                }
            }

            List<object> ParseArray()
            {
                List<object> array = new List<object>();
                index++;
                while (true)
                {
                    char c = Peek;
                    if (c == ']')
                    {
                        index++;
                        return array;
                    }
                    if (c == ',')
                    {
                        index++;
                        continue;
                    }
                    if (c == '\0') throw new FormatException("unterminated array");
                    array.Add(ParseValue());
                }
            }

            string ParseString()
            {
                StringBuilder s = new StringBuilder();
                index++;
                while (true)
                {
                    char c = json[index++];
                    if (c == '"') return s.ToString();
                    if (c != '\\')
                    {
                        s.Append(c);
                        continue;
                    }
                    c = json[index++];
                    switch (c)
                    {
                        case 'b': s.Append('\b'); break;
                        case 'f': s.Append('\f'); break;
                        case 'n': s.Append('\n'); break;
                        case 'r': s.Append('\r'); break;
                        case 't': s.Append('\t'); break;
                        case 'u':
                            s.Append((char)Convert.ToInt32(json.Substring(index, 4), 16));
                            index += 4;
                            break;
                        default: s.Append(c); break;
                    }
                }
            }

            object ParseNumber()
            {
                int start = index;
                while (index < json.Length && "+-0123456789.eE".IndexOf(json[index]) >= 0) index++;
                string number = json.Substring(start, index - start);
                if (number.IndexOf('.') == -1 && number.IndexOf('e') == -1 && number.IndexOf('E') == -1)
                {
                    return long.Parse(number, CultureInfo.InvariantCulture);
                }
                return double.Parse(number, CultureInfo.InvariantCulture);
            }
        }

        static void SerializeValue(object value, StringBuilder builder)
        {
            if (value == null)
            {
                builder.Append("null");
            }
            else if (value is string)
            {
                SerializeString((string)value, builder);
            }
            else if (value is bool)
            {
                builder.Append((bool)value ? "true" : "false");
            }
            else if (value is IDictionary)
            {
                IDictionary dict = (IDictionary)value;
                bool first = true;
                builder.Append('{');
                foreach (object key in dict.Keys)
                {
                    if (!first) builder.Append(',');
                    SerializeString(key.ToString(), builder);
                    builder.Append(':');
                    SerializeValue(dict[key], builder);
                    first = false;
                }
                builder.Append('}');
            }
            else if (value is IList)
            {
                bool first = true;
                builder.Append('[');
                foreach (object item in (IList)value)
                {
                    if (!first) builder.Append(',');
                    SerializeValue(item, builder);
                    first = false;
                }
                builder.Append(']');
            }
            else if (value is char)
            {
                SerializeString(value.ToString(), builder);
            }
            else if (value is float)
            {
                builder.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value is double || value is decimal)
            {
                builder.Append(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value is int || value is uint || value is long || value is sbyte || value is byte || value is short || value is ushort || value is ulong)
            {
                builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else
            {
                SerializeString(value.ToString(), builder);
            }
        }

        static void SerializeString(string str, StringBuilder builder)
        {
            builder.Append('"');
            foreach (char c in str)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ' || c > 126)
                        {
                            builder.Append("\\u");
                            builder.Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            builder.Append('"');
        }
    }
}
