using UnityEngine;

/// <summary>
/// The run's goal panel: the level run bar (a level's length from its config) and the endless
/// distance awards.
/// </summary>
public class TargetProgressUI : MonoBehaviour
{
    public RunProgressUI mRunProgressUI;
    public EndlessDistanceAwardUI mEndlessDistanceAwardUI;

    public void OpenTargetProgressUI(int nLevelId)
    {
        gameObject.SetActive(true);
    }

    public void CloseTargetProgressUI()
    {
        mEndlessDistanceAwardUI.CloseThisPanel();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A level missing from the level config opens no bar.
    /// </summary>
    public void OpenLevelRunProgressUI(int nLevelId)
    {
        FubenConfigData fubenConfigData = null;
        if (LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(nLevelId, out fubenConfigData))
        {
            mRunProgressUI.OpenLevelRunProgressUI(fubenConfigData.nLevelLength);
        }
    }

    public void CloseLevelRunProgressUI()
    {
        mRunProgressUI.CloseRunProgressBar();
    }

    public void OpenEndlessDistanceAwardUI()
    {
        gameObject.SetActive(true);
        mEndlessDistanceAwardUI.OpenEndlessDistanceAwardUI();
    }
}
