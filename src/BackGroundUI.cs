using UnityEngine;

/// <summary>
/// The world map background view (WorldMapUIMgr.backGroundUI): the level buttons on the map, in
/// level order from GlobalConfig.g_FirstLevelId, and the back button to the lobby. A level is open
/// once the one before it is cleared; a tap on an open level opens its chooser. The guide finger
/// points at the newest open level while it is a guide level (GlobalConfig.IsLevelGuidTip) not yet
/// cleared.
/// </summary>
public class BackGroundUI : MonoBehaviour
{
    public GameObject mBackBtn;

    public GameObject[] mLevelBtnLst;

    public FingerGuideItem mLevelFinger;

    void Start()
    {
        UIEventListener.Get(mBackBtn).onClick += OnClickBackBtn;
        for (int i = 0; i < mLevelBtnLst.Length; i++)
        {
            UIEventListener.Get(mLevelBtnLst[i]).onClick += OnClickLevelBtn;
        }
    }

    public void OpenUI()
    {
        gameObject.SetActive(true);
        UpdateLevelBtns();
    }

    public void CloseUI()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each button shows the level's name and best stars, or that it is locked.
    /// </summary>
    void UpdateLevelBtns()
    {
        int openLevelId = GameProfile.SharedInstance.CurrentLevelID + 1;
        GameLeveDataMgr levelData = GameProfile.SharedInstance.Player.mGameLeveMgr;
        for (int i = 0; i < mLevelBtnLst.Length; i++)
        {
            int levelId = GlobalConfig.g_FirstLevelId + i;
            bool isOpen = levelId <= openLevelId || GlobalConfig.isUnlockAllLevel;
            int star = 0;
            levelData.mDicLevelStar.TryGetValue(levelId, out star);
            string name = GameProfile.SharedInstance.Player.mLevelDataMgr.GetLevelNameByLevelID(levelId);
            mLevelBtnLst[i].GetComponent<UILabel>().text = isOpen ? name + " " + star + "星" : name + " 未开启";
            mLevelBtnLst[i].GetComponent<UIButton>().isEnabled = isOpen;
            if (levelId == openLevelId)
            {
                mLevelFinger.transform.position = mLevelBtnLst[i].transform.position;
            }
        }
        NGUITools.SetActive(mLevelFinger.gameObject, IsGuideLevel(openLevelId));
    }

    static bool IsGuideLevel(int levelId)
    {
        return GlobalConfig.IsLevelGuidTip(levelId)
            && GameProfile.SharedInstance.Player.mLevelDataMgr.GetLevelStatsByLevelId(levelId).bIsFirstPass;
    }

    void OnClickLevelBtn(GameObject go)
    {
        int index = System.Array.IndexOf(mLevelBtnLst, go);
        int levelId = GlobalConfig.g_FirstLevelId + index;
        GameLevelMgr.SharedInstance.LevelToPlay = levelId;
        WorldMapUIMgr.Instance.mChooseLevelUI.UpdateNormalPassBtn(IsGuideLevel(levelId));
        WorldMapUIMgr.Instance.mChooseLevelUI.OpenChooseLevelUI();
    }

    void OnClickBackBtn(GameObject go)
    {
        WorldMapUIMgr.Instance.CloseDialog();
        WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI();
    }
}
