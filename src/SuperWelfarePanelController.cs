using UnityEngine;

/// <summary>
/// Super welfare gift panel ("UI/Package/SuperWelfarePanel"); Open shows one of its variants:
/// 1 is the gift 6001, 3 to 5 the gifts 6006 to 6008.
/// </summary>
public class SuperWelfarePanelController : SuperGiftPanel
{
    private static SuperWelfarePanelController instance;
    public static SuperWelfarePanelController Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_SuperWelfarePanel);
                instance = obj.GetComponent<SuperWelfarePanelController>();
            }
            return instance;
        }
    }

    public void Open(int index, System.Action onClose)
    {
        Show(index == 1 ? 6001 : index + 6003, onClose, onClose);
    }
}
