/*
 * Lazy singleton that loads the shop dialog through UIDialogMgr on first access. It forwards open
 * and refresh calls to the main UI and ignores them when none is assigned.
 */
using UnityEngine;

public class PELRIMEXShopMgr : MonoBehaviour 
{
	private static PELRIMEXShopMgr instance;
	public static PELRIMEXShopMgr Instance
	{
		get 
		{
			if(instance == null)
			{
				GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndPELRIMEXShopDialog);
				instance = obj.GetComponent<PELRIMEXShopMgr>();
			}
			return instance;
		}
	}
	public PELRIMEXShopMainUI mPELRIMEXShopMainUI;	
	
	public void OpenPELRIMEXShopMain(ePELRIMEXShopDataState state)
	{
		if (mPELRIMEXShopMainUI != null) 
		{
			mPELRIMEXShopMainUI.OpenShopMainUI(state);
		}
	}
	
	public void UpdateShopMainUI()
	{
		if (mPELRIMEXShopMainUI != null) 
		{
			mPELRIMEXShopMainUI.UpdataShopMainUI();
		}
	}
}
