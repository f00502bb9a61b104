using System;
using System.Globalization;

/// <summary>
/// Reads values decoded from JSON (numbers may come as long, double or text) as plain types.
/// </summary>
public class JSONTools
{
    public static int ReadInt(object value)
    {
        if (value == null)
        {
            return 0;
        }
        if (value is string)
        {
            return (int)double.Parse((string)value, CultureInfo.InvariantCulture);
        }
        return Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }

    public static string ReadString(object value)
    {
        if (value == null)
        {
            return string.Empty;
        }
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
