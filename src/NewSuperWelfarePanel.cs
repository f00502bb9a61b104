using UnityEngine;

/// <summary>
/// The newer super welfare gift panel ("UI/Package/NewSuperWelfarePanel").
/// </summary>
public class NewSuperWelfarePanel : MonoBehaviour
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
        throw new System.NotImplementedException();
    }
}
