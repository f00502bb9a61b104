using UnityEngine;

/// <summary>
/// Loads the common dialogs on first access: the message box and the waiting mark shown while a
/// server reply is awaited.
/// </summary>
public class CommonDialogMgr : MonoBehaviour
{
    private static CommonDialogMgr instance = null;

    public CommonDialogUI mCommonDialogUI;
    public GameObject mWaitUI;

    public static CommonDialogMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndCommonDialog);
                instance = obj.GetComponent<CommonDialogMgr>();
            }
            return instance;
        }
    }

    /// <summary>
    /// A question with OK and Cancel; the answer goes to mCommonDialogUI.mOnClickDelegate.
    /// </summary>
    public void OpenCommonDialogUI(string content)
    {
        mCommonDialogUI.OpenCommonDialogUI(content, true);
    }

    /// <summary>
    /// A notice with OK only. nType is the notice kind callers pass (0 for all of them).
    /// </summary>
    public void OkUI(string content, int nType = 0)
    {
        mCommonDialogUI.OpenCommonDialogUI(content, false);
    }

    public void WaitUI(bool isShow)
    {
        NGUITools.SetActive(mWaitUI, isShow);
    }
}
