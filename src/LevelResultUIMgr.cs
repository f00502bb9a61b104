/*
 * Holds the level result panels and forwards open and close calls to them. Instance loads the
 * dialog through UIDialogMgr on first access and caches its LevelResultUIMgr component. The
 * result, win and reward open calls skip a null panel reference, while the lose-panel open and
 * CloseLevelResultUI call theirs directly.
 */
using UnityEngine;

public class LevelResultUIMgr : MonoBehaviour
{
    private static LevelResultUIMgr instance;

	public LevelResultMainUI  mLevelResultUI  = null;
    public LevelWinUI         mLevelWinUI     = null;
    public LevelRewardUI      mLevelRewardUI  = null;
    public LevelLoseUI        mLevelLoseUI    = null;


    public static LevelResultUIMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_LevelResultUIMgr);
                instance = obj.GetComponent<LevelResultUIMgr>();
            }
            return instance;
        }
    }


    public void OpenResultUI() 
	{ 
		if(mLevelResultUI != null) 
		{ 
			mLevelResultUI.OpenResultUI();
		} 
	}

    public void OpenLevelWinUI(int nLevelId, bool bIsFirstPass)
    {
        if (mLevelWinUI != null)
        {
            mLevelWinUI.OpenLevelWinUI(nLevelId, bIsFirstPass);
        }
    }

    public void OpenLevelLoseUI(int nLevelId)
    {
        mLevelLoseUI.OpenLevelLoseUI(nLevelId);
    }

    public void OpenLevelRewardUI(int nLevelId, bool bIsFirstPass)
    {
        if (mLevelRewardUI != null)
        {
            mLevelRewardUI.OpenLevelRewardUI(nLevelId, bIsFirstPass);
        }
    }

    /// <summary>
    /// Stops any running iTween on this object before a 0.3 s shake of 0.01 on x and y, so repeated
    /// calls do not stack shakes.
    /// </summary>
    public void ShakeThis()
    {
        iTween.Stop(gameObject);
        iTween.ShakePosition(gameObject, new Vector3(0.01F, 0.01F, 0f), 0.3f);

    }

    public void CloseLevelResultUI()
    {
        mLevelLoseUI.CloseLevelLoseUI();
        mLevelRewardUI.CloseLevelRewardUI();
    }

    public void CloseEnLessResultUI()
    {
		if(mLevelResultUI != null) 
		{ 
        	mLevelResultUI.Close();
		} 
    }


}
