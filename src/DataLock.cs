/*
 * Stores int, float and bool values by string key in a lazily created single instance.
 */
using System.Collections.Generic;

/// <summary>
/// Keeps guarded config values (prices, amounts) by key, away from the records' plain fields.
/// Values never set read as 0 (false for flags).
/// </summary>
public class DataLock
{
    private static DataLock instance;

    /// <summary>
    /// Each type has its own dictionary, so one key can hold an int, a float and a bool
    /// independently.
    /// </summary>
    private Dictionary<string, int> mDicIntData = new Dictionary<string, int>();
    private Dictionary<string, float> mDicFloatData = new Dictionary<string, float>();
    private Dictionary<string, bool> mDicBoolData = new Dictionary<string, bool>();

    public static DataLock Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DataLock();
            }
            return instance;
        }
    }

    public int getSimpleData(string key)
    {
        // On a missing key TryGetValue leaves the default 0, which is returned.
        int value = 0;
        mDicIntData.TryGetValue(key, out value);
        return value;
    }

    public void setSimpleData(string key, int value)
    {
        // Setting an existing key overwrites its value; there is no way to remove a key.
        mDicIntData[key] = value;
    }

    public float getSimpleFloatData(string key)
    {
        float value = 0f;
        mDicFloatData.TryGetValue(key, out value);
        return value;
    }

    public void setSimpleFloatData(string key, float value)
    {
        mDicFloatData[key] = value;
    }

    public bool getSimpleBoolData(string key)
    {
        bool value = false;
        mDicBoolData.TryGetValue(key, out value);
        return value;
    }

    public void setSimpleBoolData(string key, bool value)
    {
        mDicBoolData[key] = value;
    }
}
