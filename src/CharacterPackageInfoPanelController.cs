using UnityEngine;

/// <summary>
/// Character gift panel ("UI/Package/CharacterPackageInfoPanel") for the gift award ids 6002-6004 and 6009-6013.
/// </summary>
public class CharacterPackageInfoPanelController : SuperGiftPanel
{
    private static CharacterPackageInfoPanelController instance;
    public static CharacterPackageInfoPanelController Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_CharacterGiftPanel);
                instance = obj.GetComponent<CharacterPackageInfoPanelController>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Closing runs onCancel (onClose when there is none); a paid purchase runs onBought (onClose
    /// when there is none).
    /// </summary>
    public void showByAwardId(int awardId, System.Action onClose, System.Action onBought, System.Action onCancel)
    {
        Show(awardId, onCancel != null ? onCancel : onClose, onBought != null ? onBought : onClose);
    }
}
