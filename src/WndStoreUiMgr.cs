/*
 * Loads the store dialog through UIDialogMgr the first time Instance is read and caches its
 * component. Open and close calls are forwarded to mWndStoreUI only when it is assigned.
 */
using UnityEngine;


public class WndStoreUIMgr : MonoBehaviour
{
	private static WndStoreUIMgr instance;

	public WndStoreUI mWndStoreUI;
	public static WndStoreUIMgr Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndStoreUIMgr);
				instance = go.GetComponent<WndStoreUIMgr>();
			}
			return instance;
		}
	}

	public void OpenWndStoreUI()
	{
		if (mWndStoreUI != null)
		{
			mWndStoreUI.OpenWndStoreUI();
		}
	}

	public void CloseWndStoreUI()
	{
		if (mWndStoreUI != null)
		{
			mWndStoreUI.CloseWndStoreUI();
		}
	}
}
