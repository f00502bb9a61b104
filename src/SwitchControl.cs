using UnityEngine;

/// <summary>
/// An on/off switch of the settings screen; a change is reported to mCallbackUpdateSettingData.
/// </summary>
public class SwitchControl : MonoBehaviour
{
    public System.Action<bool> mCallbackUpdateSettingData;

    public void UpdateButtonUI(bool isOpen)
    {
        throw new System.NotImplementedException();
    }
}
