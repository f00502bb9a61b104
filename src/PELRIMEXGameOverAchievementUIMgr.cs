using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The achievements changed in an endless run, shown after its result screen: each achievement
/// count that differs from the one at the run's start, old and new. Back returns to the lobby,
/// replay opens the prewar screen again. The first use of Instance loads the dialog.
/// </summary>
public class PELRIMEXGameOverAchievementUIMgr : MonoBehaviour
{
    static PELRIMEXGameOverAchievementUIMgr instance;

    public GameObject mAchievementUI;
    public UILabel mScoreLab;
    public UILabel mCoinLab;
    public UILabel mAchievementLab;
    public GameObject mBackBtn;
    public GameObject mReplayBtn;

    private Dictionary<int, int> mStartCounts = new Dictionary<int, int>();

    public static PELRIMEXGameOverAchievementUIMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PELRIMEXGameOverAchievementUIMgr);
                instance = go.GetComponent<PELRIMEXGameOverAchievementUIMgr>();
            }
            return instance;
        }
    }

    void Awake()
    {
        UIEventListener.Get(mBackBtn).onClick += OnClickBack;
        UIEventListener.Get(mReplayBtn).onClick += OnClickReplay;
    }

    /// <summary>
    /// Keeps the counts a run starts from.
    /// </summary>
    public void ResetChangedData()
    {
        mStartCounts = new Dictionary<int, int>(GameProfile.SharedInstance.Player.mDicAchieveCount);
    }

    private List<int> GetChangedTypes()
    {
        List<int> changed = new List<int>();
        foreach (KeyValuePair<int, int> pair in GameProfile.SharedInstance.Player.mDicAchieveCount)
        {
            int start = 0;
            mStartCounts.TryGetValue(pair.Key, out start);
            if (pair.Value != start)
            {
                changed.Add(pair.Key);
            }
        }
        changed.Sort();
        return changed;
    }

    /// <summary>
    /// Number of achievements changed in the run.
    /// </summary>
    public int GetChangedData()
    {
        return GetChangedTypes().Count;
    }

    public void Open(int nScore, int nCoinCount)
    {
        NGUITools.SetActive(mAchievementUI, true);
        mScoreLab.text = nScore.ToString();
        mCoinLab.text = nCoinCount.ToString();
        StringBuilder text = new StringBuilder();
        foreach (int type in GetChangedTypes())
        {
            int start = 0;
            mStartCounts.TryGetValue(type, out start);
            string name = ((eAchievementType)type).ToString().Replace("eAchievementType_", string.Empty);
            text.Append(name + " " + start + "->" + GameProfile.SharedInstance.Player.mDicAchieveCount[type] + "\n");
        }
        mAchievementLab.text = text.ToString().TrimEnd('\n');
        ResetChangedData();
    }

    public void OnClickBack(GameObject go)
    {
        NGUITools.SetActive(mAchievementUI, false);
        GameController.SharedInstance.BackToLobby();
    }

    private void OnClickReplay(GameObject go)
    {
        NGUITools.SetActive(mAchievementUI, false);
        GameController.SharedInstance.OnRestartClickedUI();
    }
}
