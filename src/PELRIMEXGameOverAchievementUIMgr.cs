using UnityEngine;

/// <summary>
/// The achievements changed in an endless run, shown after its result screen. The first use of
/// Instance loads the dialog.
/// </summary>
public class PELRIMEXGameOverAchievementUIMgr : MonoBehaviour
{
    static PELRIMEXGameOverAchievementUIMgr instance;

    public static PELRIMEXGameOverAchievementUIMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PELRIMEXGameOverAchievementUIMgr);
                instance = go.GetComponent<PELRIMEXGameOverAchievementUIMgr>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Number of achievements changed in the run.
    /// </summary>
    public int GetChangedData()
    {
        throw new System.NotImplementedException();
    }

    public void Open(int nScore, int nCoinCount)
    {
        throw new System.NotImplementedException();
    }

    public void OnClickBack(GameObject go)
    {
        throw new System.NotImplementedException();
    }
}
