using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dialog that lists the prizes just won ("UI/PELRIMEXRewardDialogMgr").
/// </summary>
public class PELRIMEXRewardDialogMgr : MonoBehaviour
{
    private static PELRIMEXRewardDialogMgr instance;
    public static PELRIMEXRewardDialogMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndRewardDialog);
                instance = obj.GetComponent<PELRIMEXRewardDialogMgr>();
            }
            return instance;
        }
    }

    public void OpenRewardDialogUI(List<PrizeShowData> prizeList, string title, System.Action onClose = null, bool isAddAward = false, bool isShowOnly = false)
    {
        throw new System.NotImplementedException();
    }
}
