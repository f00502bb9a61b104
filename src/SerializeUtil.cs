/*
 * Turns delimited text into typed values and back. GetListBySplit and ReadDictionaryData split the
 * text and pass each piece through ConvertText, while SaveDictionaryData writes the "k:v;k:v" form
 * that ReadDictionaryData reads. Both directions use the invariant culture, so decimal points read
 * the same on any device locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Small conversions for saves and server texts: split lists and dictionaries kept as one text.
/// </summary>
public class SerializeUtil
{
    private const char EntrySeparator = ';';
    private const char PairSeparator = ':';

    public static T[] GetListBySplit<T>(string text, params char[] separators)
    {
        if (string.IsNullOrEmpty(text))
        {
            return new T[0];
        }
        // Empty pieces are dropped, so "1,,2" split on ',' gives two items, 1 and 2.
        string[] parts = text.Split(separators, StringSplitOptions.RemoveEmptyEntries);
        T[] result = new T[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            // Pieces are trimmed before conversion, and a piece that does not convert to T throws.
            result[i] = (T)ConvertText(parts[i].Trim(), typeof(T));
        }
        return result;
    }

    /// <summary>
    /// Stores the dictionary under key as one text "k:v;k:v" (values must not hold ';').
    /// </summary>
    public static void SaveDictionaryData<K, V>(ref Dictionary<string, object> save, Dictionary<K, V> data, string key)
    {
        List<string> entries = new List<string>();
        if (data != null)
        {
            foreach (KeyValuePair<K, V> pair in data)
            {
                entries.Add(Convert.ToString(pair.Key, CultureInfo.InvariantCulture) + PairSeparator + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
        }
        save[key] = string.Join(EntrySeparator.ToString(), entries.ToArray());
    }

    public static Dictionary<K, V> ReadDictionaryData<K, V>(string text)
    {
        Dictionary<K, V> data = new Dictionary<K, V>();
        if (string.IsNullOrEmpty(text))
        {
            return data;
        }
        foreach (string entry in text.Split(new char[] { EntrySeparator }, StringSplitOptions.RemoveEmptyEntries))
        {
            // Splits at the first ':' only, so "a:b:c" gives key "a" and value "b:c"; an entry
            // with no ':' is skipped.
            int at = entry.IndexOf(PairSeparator);
            if (at < 0)
            {
                continue;
            }
            // A repeated key keeps its last value instead of throwing.
            data[(K)ConvertText(entry.Substring(0, at), typeof(K))] = (V)ConvertText(entry.Substring(at + 1), typeof(V));
        }
        return data;
    }

    private static object ConvertText(string text, Type type)
    {
        if (type == typeof(string))
        {
            return text;
        }
        if (type.IsEnum)
        {
            // Enum text is parsed by member name or by its numeric text.
            return Enum.Parse(type, text);
        }
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
