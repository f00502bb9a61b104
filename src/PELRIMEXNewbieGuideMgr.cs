using UnityEngine;

/// <summary>
/// Opens and closes the newbie guides (boss rattler tip, bull guide, tear card guide).
/// </summary>
public class PELRIMEXNewbieGuideMgr : MonoBehaviour
{
	private static PELRIMEXNewbieGuideMgr instance;

	public PELRIMEXNewbieGuideUI mPELRIMEXNewbieGuideUI;

	/// <summary>
	/// Loads the dialog prefab on first access.
	/// </summary>
	public static PELRIMEXNewbieGuideMgr Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PELRIMEXNewbieGuideMgr);
				instance = go.GetComponent<PELRIMEXNewbieGuideMgr>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Shows the boss guide: slide into the rolling rattler to throw it back. The run waits until
	/// a tap closes it; it shows once (GameProfile.IsBossNewbieGuide).
	/// </summary>
	public void OpenTipBoss()
	{
		mPELRIMEXNewbieGuideUI.bShowingBoss = true;
		NGUITools.SetActive(mPELRIMEXNewbieGuideUI.gameObject, true);
		GameController.SharedInstance.IsPaused = true;
	}

	public void ClosePELRIMEXNewbieGuideUI()
	{
		if (mPELRIMEXNewbieGuideUI.bShowingBoss)
		{
			GameProfile.SharedInstance.IsBossNewbieGuide = false;
			GameProfile.SharedInstance.Serialize();
		}
		mPELRIMEXNewbieGuideUI.bShowingBoss = false;
		mPELRIMEXNewbieGuideUI.bShowingTearGuide = false;
		CloseBullGuide();
	}

	public void CloseBullGuide()
	{
		NGUITools.SetActive(mPELRIMEXNewbieGuideUI.gameObject, false);
		GameController.SharedInstance.IsPaused = false;
	}
}
