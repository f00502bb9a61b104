/*
 * Lazily loaded singleton holding the paid and free revive windows: the first access to Instance
 * loads the dialog through UIDialogMgr, and each method forwards to its window when one is
 * assigned.
 */
using UnityEngine;

public class WndResurrectUIMgr : MonoBehaviour {

	private static WndResurrectUIMgr instance = null;

	public WndResurrectUI mWndResurrectUI;

    public WndFreeResurrectUI mWndFreeResurrectUI;

	public static WndResurrectUIMgr Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndResurrectUIMgr);
				instance = obj.GetComponent<WndResurrectUIMgr>();
			}
			return instance;
		}
	}

	public void OpenWndResurrectUI() {
		if (null != mWndResurrectUI) {
			mWndResurrectUI.OpenWndResurrectUI();
		}
    }

	public void CloseWndResurrectUI() {
		if (null != mWndResurrectUI) {
			mWndResurrectUI.CloseWndResurrectUI();
		}
	}

    public void OpenFreeResurrectUI()
    {
        if(mWndFreeResurrectUI != null)
        {
            mWndFreeResurrectUI.OpenWndFreeResurrectUI();
        }
    }

    public bool GetIsActive()
    {
        bool result = false;
        if(null != mWndResurrectUI)
        {
            result = mWndResurrectUI.GetIsActive();
        }
        // Returns true when either window is active; the paid window is checked first, and the
        // free one only if the paid one is inactive.
        if(!result && mWndFreeResurrectUI != null)
        {
            result = mWndFreeResurrectUI.GetIsActive();
        }

        return result;
    }
}
