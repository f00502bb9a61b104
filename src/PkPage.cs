using UnityEngine;

/// <summary>
/// The PK (PVP) lobby page. The first use of Instance loads it.
/// </summary>
public class PkPage : MonoBehaviour
{
    static PkPage instance;

    public static PkPage Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PkPanelUI);
                instance = go.GetComponent<PkPage>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Also used as a window's back callback.
    /// </summary>
    public void Open()
    {
        throw new System.NotImplementedException();
    }
}
