/*
 * Turns decoded JSON into typed objects by recursion through ConvertValue, which picks a
 * conversion by the target type and, for records, hands off to FillObject, which calls
 * ConvertValue again for each member. GetObjectFromHashtableWithType and
 * GetArrayFromRawArrayWithType are the entry points. They catch any exception thrown while
 * converting, log it and return null instead of a part-built result. Text and numbers are
 * converted with the invariant culture throughout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Fills records from decoded JSON (Hashtable/ArrayList from MiniJSON2): each key sets the public
/// field or property of the same name, converted to its type (numbers, bool, string, enums by name
/// or value, arrays, List, ArrayList, Dictionary, nested records). An ArrayList member holds the
/// raw values unless it carries [JSONReader.ElementType(typeof(T))]. A struct may also be written
/// as an array of its fields in order (vectors: [x, y, z]).
/// </summary>
public class JSONReader
{
    /// <summary>
    /// Tells ConvertValue what to turn each item of an ArrayList field or property into;
    /// GetElementType reads it, and on members of any other type it changes nothing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ElementTypeAttribute : Attribute
    {
        public Type type;

        public ElementTypeAttribute(Type type)
        {
            this.type = type;
        }
    }

    public object GetObjectFromHashtableWithType(Hashtable table, Type type)
    {
        if (table == null)
        {
            return null;
        }
        try
        {
            return ConvertValue(table, type, null);
        }
        catch (Exception e)
        {
            Debug.LogError("JSONReader: cannot read " + type.Name + ": " + e.Message);
            return null;
        }
    }

    /// <summary>
    /// Each item is converted on its own, but one failing item makes the whole call return null.
    /// </summary>
    public ArrayList GetArrayFromRawArrayWithType(ArrayList array, Type type)
    {
        if (array == null)
        {
            return null;
        }
        try
        {
            ArrayList result = new ArrayList();
            foreach (object item in array)
            {
                result.Add(ConvertValue(item, type, null));
            }
            return result;
        }
        catch (Exception e)
        {
            Debug.LogError("JSONReader: cannot read " + type.Name + "[]: " + e.Message);
            return null;
        }
    }

    /// <summary>
    /// The checks run in a fixed order and the first match wins, so a value already of the target
    /// type is returned as it is, the same object.
    /// </summary>
    public static object ConvertValue(object raw, Type type, Type elementType)
    {
        if (raw == null)
        {
            // A JSON null gives the type's default: 0, false or an empty struct for value types,
            // null otherwise.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        // An ArrayList with an element type must still be rebuilt, so it skips this pass-through;
        // for example, an ArrayList of Hashtables for a member marked
        // ElementType(typeof(ItemData)) goes on to the ArrayList branch below.
        if (type == typeof(object) || type.IsInstanceOfType(raw) && !(raw is ArrayList && type == typeof(ArrayList) && elementType != null))
        {
            return raw;
        }
        if (type.IsEnum)
        {
            if (raw is string)
            {
                string name = (string)raw;
                int number;
                // Digit text such as "3" is read as the enum's number; any other text must match a
                // member name exactly, including case, or Enum.Parse throws.
                if (int.TryParse(name, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    return Enum.ToObject(type, number);
                }
                return Enum.Parse(type, name);
            }
            return Enum.ToObject(type, Convert.ToInt64(raw, CultureInfo.InvariantCulture));
        }
        if (type == typeof(string))
        {
            return Convert.ToString(raw, CultureInfo.InvariantCulture);
        }
        if (type == typeof(bool))
        {
            if (raw is string)
            {
                string s = (string)raw;
                // Only "1" and "true" in any letter case count as true; "yes" and "0" both give
                // false.
                return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
            }
            // A number is true when it is nonzero, so 0.0 is false and 2 is true.
            return Convert.ToDouble(raw, CultureInfo.InvariantCulture) != 0;
        }
        if (type == typeof(DateTime))
        {
            return DateTime.Parse(Convert.ToString(raw, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }
        if (type.IsPrimitive || type == typeof(decimal))
        {
            if (raw is string)
            {
                // Text is parsed as a double first, so "12.5" can fill an int field after the
                // rounding below.
                raw = double.Parse((string)raw, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            if (type != typeof(float) && type != typeof(double) && type != typeof(decimal))
            {
                // Integer targets are rounded, not truncated, and Math.Round sends halves to the
                // even neighbour: 2.5 becomes 2, 3.5 becomes 4 and 2.6 becomes 3. A value outside
                // the target's range makes ChangeType throw.
                raw = Math.Round(Convert.ToDouble(raw, CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
        }
        if (type.IsArray)
        {
            // Any IList works as the source; a raw value that is not a list makes this cast throw.
            IList source = (IList)raw;
            Type itemType = type.GetElementType();
            Array array = Array.CreateInstance(itemType, source.Count);
            for (int i = 0; i < source.Count; i++)
            {
                array.SetValue(ConvertValue(source[i], itemType, null), i);
            }
            return array;
        }
        if (type == typeof(ArrayList))
        {
            ArrayList list = new ArrayList();
            foreach (object item in (IList)raw)
            {
                list.Add(elementType != null ? ConvertValue(item, elementType, null) : item);
            }
            return list;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            Type itemType = type.GetGenericArguments()[0];
            IList list = (IList)Activator.CreateInstance(type);
            foreach (object item in (IList)raw)
            {
                list.Add(ConvertValue(item, itemType, null));
            }
            return list;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
        {
            Type[] args = type.GetGenericArguments();
            IDictionary dic = (IDictionary)Activator.CreateInstance(type);
            foreach (DictionaryEntry entry in (IDictionary)raw)
            {
                // Keys are converted too, so JSON's text keys can fill a Dictionary<int, ...>.
                // When two keys convert to the same value, such as "1" and "01", the later one's
                // value is kept.
                dic[ConvertValue(entry.Key, args[0], null)] = ConvertValue(entry.Value, args[1], null);
            }
            return dic;
        }
        // Passing true lets a record have a non-public parameterless constructor; a type with none
        // throws here.
        object record = Activator.CreateInstance(type, true);
        if (type.IsValueType && raw is IList)
        {
            // A struct such as a vector written as an array: its fields in order.
            IList values = (IList)raw;
            FieldInfo[] structFields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
            // Extra array items are ignored, and fields past the end of the array keep their
            // defaults.
            for (int i = 0; i < values.Count && i < structFields.Length; i++)
            {
                structFields[i].SetValue(record, ConvertValue(values[i], structFields[i].FieldType, null));
            }
            return record;
        }
        // Any other raw value, such as a number given for a record type, fails this cast and
        // throws.
        FillObject(record, (IDictionary)raw);
        return record;
    }

    /// <summary>
    /// Sets the target's public fields, then its properties (config properties may read a field
    /// such as nPropID), from the table's keys of the same names.
    /// </summary>
    public static void FillObject(object target, IDictionary table)
    {
        Type type = target.GetType();
        // Keys with no matching public field are skipped; a null value resets the field to its
        // type's default.
        foreach (DictionaryEntry entry in table)
        {
            FieldInfo field = type.GetField(entry.Key.ToString(), BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
            {
                field.SetValue(target, ConvertValue(entry.Value, field.FieldType, GetElementType(field)));
            }
        }
        foreach (DictionaryEntry entry in table)
        {
            PropertyInfo property = type.GetProperty(entry.Key.ToString(), BindingFlags.Public | BindingFlags.Instance);
            // A key that also names a public field was already applied in the first pass, so it is
            // not set twice; read-only properties are skipped.
            if (property != null && property.CanWrite && type.GetField(entry.Key.ToString(), BindingFlags.Public | BindingFlags.Instance) == null)
            {
                property.SetValue(target, ConvertValue(entry.Value, property.PropertyType, GetElementType(property)), null);
            }
        }
    }

    /// <summary>
    /// Returns null when the member has no ElementType attribute, which leaves ArrayList items as
    /// their raw values.
    /// </summary>
    private static Type GetElementType(MemberInfo member)
    {
        ElementTypeAttribute attribute = (ElementTypeAttribute)Attribute.GetCustomAttribute(member, typeof(ElementTypeAttribute));
        return attribute != null ? attribute.type : null;
    }
}
