/*
 * Lazily loaded singleton for the nickname dialog: the first access to Instance loads the dialog
 * through UIDialogMgr, and Open and Close forward to its window when one is assigned.
 */
using UnityEngine;

public class WndNickNameUIMgr : MonoBehaviour {

	private static WndNickNameUIMgr instance = null;

	public WndNickNameUI mWndNickNameUI;

	public static WndNickNameUIMgr Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndNickNameUIMgr);
				instance = obj.GetComponent<WndNickNameUIMgr>();
			}
			return instance;
		}
	}

	public void OpenWndNickNameUI() {
		if (mWndNickNameUI != null) {
			mWndNickNameUI.OpenWndNickNameUI();
		}
	}

	public void CloseWndNickNameUI() {
		if (mWndNickNameUI != null) {
			mWndNickNameUI.CloseWndNickNameUI();
		}
	}
}
