using UnityEngine;

/// <summary>
/// An on/off switch of the settings screen: a click flips it, shows the new state on its sprite
/// (SwitchOn/SwitchOff) and reports it to mCallbackUpdateSettingData.
/// </summary>
public class SwitchControl : MonoBehaviour
{
    public System.Action<bool> mCallbackUpdateSettingData;
    public UISprite mSwitchSprite;

    private bool mIsOpen = true;

    void OnClick()
    {
        UpdateButtonUI(!mIsOpen);
        if (mCallbackUpdateSettingData != null)
        {
            mCallbackUpdateSettingData(mIsOpen);
        }
    }

    public void UpdateButtonUI(bool isOpen)
    {
        mIsOpen = isOpen;
        mSwitchSprite.spriteName = isOpen ? "SwitchOn" : "SwitchOff";
    }
}
