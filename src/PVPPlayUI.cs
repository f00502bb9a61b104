using UnityEngine;

/// <summary>
/// The PVP run panel.
/// </summary>
public class PVPPlayUI : MonoBehaviour
{
    public static PVPPlayUI Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Open()
    {
        throw new System.NotImplementedException();
    }
}
