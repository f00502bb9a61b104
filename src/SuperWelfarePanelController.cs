using UnityEngine;

/// <summary>
/// Super welfare gift panel ("UI/Package/SuperWelfarePanel"); Open shows one of its variants.
/// </summary>
public class SuperWelfarePanelController : MonoBehaviour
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
        throw new System.NotImplementedException();
    }
}
