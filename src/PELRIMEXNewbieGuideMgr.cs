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
	/// Shows the boss guide: slide into the rolling rattler to throw it back.
	/// </summary>
	public void OpenTipBoss()
	{
		throw new System.NotImplementedException();
	}

	public void ClosePELRIMEXNewbieGuideUI()
	{
		throw new System.NotImplementedException();
	}

	public void CloseBullGuide()
	{
		throw new System.NotImplementedException();
	}
}
