/*
 * Loads the settlement dialog through UIDialogMgr the first time Instance is read, then caches its
 * WndSettlementUIMgr component. Open and Close forward to mWndSettlementUI and do nothing when it
 * is unassigned.
 */
using UnityEngine;


public class WndSettlementUIMgr : MonoBehaviour
{
	private static WndSettlementUIMgr instance;

	public WndSettlementUI mWndSettlementUI;
	public static WndSettlementUIMgr Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndSettlementUIMgr);
				instance = go.GetComponent<WndSettlementUIMgr>();
			}
			return instance;
		}
	}

	public void OpenWndSettlementUI()
	{
		if (mWndSettlementUI != null)
		{
			mWndSettlementUI.OpenWndSettlementUI();
		}
	}

	public void CloseWndSettlementUI()
	{
		if (mWndSettlementUI != null)
		{
			mWndSettlementUI.CloseWndSettlementUI();
		}
	}

}
