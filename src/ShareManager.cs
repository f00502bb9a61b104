using UnityEngine;

/// <summary>
/// The share screen opened from a result screen. The first use of Instance loads it.
/// </summary>
public class ShareManager : MonoBehaviour
{
    static ShareManager instance;

    public static ShareManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_ShareUI);
                instance = go.GetComponent<ShareManager>();
            }
            return instance;
        }
    }

    public void Open(GameObject fromUI)
    {
        throw new System.NotImplementedException();
    }
}
