/*
 * Loads the boss result dialog the first time it is used and passes open requests on to its loss,
 * lottery and win panels. A request for a panel that is not assigned does nothing.
 */
using UnityEngine;

public class BossResultUIMgr : MonoBehaviour
{
	private static BossResultUIMgr instance;
	
	public BossLoseUI mBossLoseUI;
	public BossLotteryUI mBossLotteryUI;
	public BossWinUI mBossWinUI;
	
	/// <summary>
	/// Loaded once through UIDialogMgr and cached after that.
	/// </summary>
	public static BossResultUIMgr Instance
	{
		get
		{
			if ( instance == null )
			{
				GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_BossResultUIMgr);
				instance = obj.GetComponent<BossResultUIMgr>();
			}
			return instance;
		}
	}
	
	public void OpenBossLoseUI()
	{
		if ( mBossLoseUI != null )
		{
			mBossLoseUI.OpenBossLoseUI();
		}
	}
	
	public void OpenBossLotteryUI( BossGrade grade )
	{
		if ( mBossLotteryUI != null )
		{
			mBossLotteryUI.OpenLotteryUI( grade );
		}
	}
	
	public void OpenBossWinUI()
	{
		if ( mBossWinUI != null )
		{
			mBossWinUI.OpenBossWinUI();
		}
	}
}
