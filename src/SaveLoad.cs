using System.Collections.Generic;

/// <summary>
/// Envelope of the local save files: Save wraps a section's values under "data" together with the
/// save version, Load tells whether a read file has that form.
/// </summary>
public class SaveLoad
{
    public const int SaveVersion = 1;

    public static Dictionary<string, object> Save(Dictionary<string, object> data)
    {
        Dictionary<string, object> save = new Dictionary<string, object>();
        save.Add("version", SaveVersion);
        save.Add("data", data);
        return save;
    }

    public static bool Load(Dictionary<string, object> save)
    {
        return save != null && save.ContainsKey("data") && save["data"] is Dictionary<string, object>;
    }
}
