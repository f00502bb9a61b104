using UnityEngine;

/// <summary>
/// Reads config texts shipped in Resources/Config.
/// </summary>
public class ReaderCSVMgr
{
    public const string ConfigPath = "Config/";

    /// <summary>
    /// The text of Resources/Config/name, or null when there is no such text.
    /// </summary>
    public static string GetConfigText(string name)
    {
        TextAsset asset = Resources.Load(ConfigPath + name) as TextAsset;
        if (asset == null)
        {
            return null;
        }
        return asset.text;
    }
}
