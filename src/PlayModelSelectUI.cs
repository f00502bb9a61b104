/*
 * Mode selection window with normal, fast and hard buttons, each gated by the player's highest
 * reached game type. Opening reads that type from the profile and sets the lock markers and button
 * enablement. When only normal is reached, it also fills the unlock condition texts from config. A
 * mode click below its required type does nothing; otherwise the window closes, and the normal
 * button also resets the level state and sets endless play mode.
 */
using UnityEngine;

public class PlayModelSelectUI : MonoBehaviour
{
    #region Inspector Controllable
    public GameObject mCloseBtn = null;

    public GameObject mNomalModelBtn = null;

    public GameObject mFastModelBtn = null;

    public GameObject mDiffModelBtn = null;

    public GameObject mFastLockObj = null;

    public GameObject mDiffLockObj = null;

    public UILabel mFastConditionLabel = null;

    public UILabel mDiffConditionLabel = null;
    #endregion
    #region Private Members
    /// <summary>
    /// Filled only in UpdataModelSelectUI, which runs on open; the click checks compare against it
    /// as ints, so the order of GameType values matters.
    /// </summary>
    GameType mHighGameType;
    #endregion

    #region Unity Methods
    void Start()
    {
        UIEventListener.Get(this.mCloseBtn).onClick += OnClickCloseBtn;

        UIEventListener.Get(this.mNomalModelBtn).onClick += OnClickNomalModelBtn;

        UIEventListener.Get(this.mFastModelBtn).onClick += OnClickFastModelBtn;

        UIEventListener.Get(this.mDiffModelBtn).onClick += OnClickDiffModelBtn;
    }
    #endregion
    #region Event Methods
    void OnClickCloseBtn(GameObject go)
    {
        this.ClosePlayModelSelectUI();
    }

    void OnClickNomalModelBtn(GameObject go)
    {
        // Normal needs at least GameType_Nomal, fast needs GameType_Speed and hard needs
        // GameType_Fly.
        if ((int)mHighGameType < (int)GameType.GameType_Nomal)
        {
            return;
        }

        this.ClosePlayModelSelectUI();
        Debug.LogError("UI +++++++++++++++++++++ Level to Play: OnClickNomalModelBtn");
        GameLevelMgr.SharedInstance.ResetState();
        GameController.SharedInstance.mPlayGameMode = ePlayGameMode.ePlayGameMode_Endless;
    }


    void OnClickFastModelBtn(GameObject go)
    {
        if ((int)mHighGameType < (int)GameType.GameType_Speed)
        {
            return;
        }

        this.ClosePlayModelSelectUI();
    }


    void OnClickDiffModelBtn(GameObject go)
    {
        if ((int)mHighGameType < (int)GameType.GameType_Fly)
        {
            return;
        }
        this.ClosePlayModelSelectUI();


    }

    #endregion

    #region Private Methods
    void UpdataModelSelectUI()
    {
        PlayerStats Player = GameProfile.SharedInstance.Player;
        if (Player != null)
        {
            // At Nomal both modes are locked with their conditions shown; past it each mode the
            // highest type reaches is unlocked.
            mHighGameType = Player.nHighestGameType;

            if (mHighGameType == GameType.GameType_Nomal)
            {
                NGUITools.SetActive(this.mFastLockObj, true);
                NGUITools.SetActive(this.mDiffLockObj, true);

                this.mFastModelBtn.GetComponent<UIImageButton>().isEnabled = false;
                this.mDiffModelBtn.GetComponent<UIImageButton>().isEnabled = false;

                ModelUnLockConditionData fastData = null;

                // Conditions are keyed by the game type's int value; a missing entry clears the
                // label.
                if (LoadConfigMgr.Instance.mDicModelUnLockConditionData.TryGetValue((int)GameType.GameType_Speed, out fastData))
                {
                    // Concatenating with an empty string turns a null condition into an empty
                    // label.
                    this.mFastConditionLabel.text = "" + fastData.strModelLockCondition;
                }
                else
                {
                    this.mFastConditionLabel.text = string.Empty;
                }

                ModelUnLockConditionData diffData = null;

                if (LoadConfigMgr.Instance.mDicModelUnLockConditionData.TryGetValue((int)GameType.GameType_Fly, out diffData))
                {
                    this.mDiffConditionLabel.text = "" + diffData.strModelLockCondition;
                }
                else
                {
                    this.mDiffConditionLabel.text = string.Empty;
                }
            }
            else
            {
                NGUITools.SetActive(this.mFastLockObj, false);
                // Past Nomal, fast is always unlocked, while hard stays locked until the highest
                // type reaches GameType_Fly.
                NGUITools.SetActive(this.mDiffLockObj, (int)mHighGameType < (int)GameType.GameType_Fly);

                this.mFastModelBtn.GetComponent<UIImageButton>().isEnabled = true;
                this.mDiffModelBtn.GetComponent<UIImageButton>().isEnabled = (int)mHighGameType >= (int)GameType.GameType_Fly;
            }
        }
    }
    #endregion

    #region Public Methods
    public void OpenPlayModelSelectUI()
    {
        NGUITools.SetActive(this.gameObject, true);

        // Refreshes after activation so the lock state matches the current profile each time the
        // window opens.
        this.UpdataModelSelectUI();
    }

    public void ClosePlayModelSelectUI()
    {
        NGUITools.SetActive(this.gameObject, false);
    }
    #endregion
}
