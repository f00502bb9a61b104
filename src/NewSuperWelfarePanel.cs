/*
 * Gives the newer super welfare gift panel one shared instance, loaded as a dialog on first use,
 * whose Open shows a gift picked by index.
 */
using UnityEngine;

/// <summary>
/// The newer super welfare gift panel ("UI/Package/NewSuperWelfarePanel"); variant 1 is the gift 6005.
/// </summary>
public class NewSuperWelfarePanel : SuperGiftPanel
{
    private static NewSuperWelfarePanel instance;
    public static NewSuperWelfarePanel Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_NewSuperWelfarePanel);
                instance = obj.GetComponent<NewSuperWelfarePanel>();
            }
            return instance;
        }
    }

    public void Open(int index, System.Action onClose)
    {
        // The gift id is 6004 plus index, so index 2 shows 6006; onClose is passed to both of
        // Show's callback parameters.
        Show(6004 + index, onClose, onClose);
    }
}
