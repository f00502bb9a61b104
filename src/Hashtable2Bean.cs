using System;
using System.Collections;

/// <summary>
/// Turns a decoded JSON object into a record of the given type (public fields and properties by
/// name), as JSONReader does.
/// </summary>
public class Hashtable2Bean
{
    public static object toBean(Hashtable table, Type type)
    {
        return new JSONReader().GetObjectFromHashtableWithType(table, type);
    }
}
