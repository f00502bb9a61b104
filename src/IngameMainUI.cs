using UnityEngine;
using System.Text;

/// <summary>
/// The main in-run panel: score, coins, distance, health and the run's other indicators (the
/// word's letters, prop effects, tips, the pause button and panel, the skill button, the PK
/// rival). IngameUIMgr forwards to it.
/// </summary>
public class IngameMainUI : MonoBehaviour
{
    public static IngameMainUI Instance;

    public UILabel mScoreLab;
    public UILabel mCoinLab;
    public UILabel mBloodLab;
    public UISprite mBloodSprite;
    public GameObject mBloodTipEff;
    public DropCoinMgr DropCoinMgr;

    public bool IsShowTiTongNewbieGuide;
    public bool IsShowFatWomanNewbieGuide;

    public UILabel mDistanceLab;
    public UILabel mLetterLab;
    public UILabel mPropEffectLab;
    public UILabel mCountDownLab;
    public UILabel mTipLab;
    public GameObject mPauseBtn;
    public GameObject mPausePanel;
    public GameObject mResumeBtn;
    public GameObject mSpellsBtn;
    public UISprite mSpellsProcess;
    public UILabel mEnemyScoreLab;
    public UISprite mEnemyIcon;

    private float mPropEffectTime;

    void Awake()
    {
        Instance = this;
        UIEventListener.Get(mPauseBtn).onClick += OnClickPauseBtn;
        UIEventListener.Get(mResumeBtn).onClick += OnClickResumeBtn;
    }

    /// <summary>
    /// The distance follows the run; a prop effect shows its seconds left.
    /// </summary>
    void Update()
    {
        mDistanceLab.text = Mathf.FloorToInt(GameController.SharedInstance.DistanceTraveled) + "m";
        if (mPropEffectTime > 0f && !GameController.SharedInstance.IsPaused)
        {
            mPropEffectTime -= Time.deltaTime;
            if (mPropEffectTime <= 0f)
            {
                HidePropEffectsUI();
            }
        }
    }

    public void OpenIngameMainUI()
    {
        gameObject.SetActive(true);
        NGUITools.SetActive(mPausePanel, false);
        // The rival's score and icon show again when PVPPlayUI opens in a PVP run.
        NGUITools.SetActive(mEnemyScoreLab.gameObject, false);
        NGUITools.SetActive(mEnemyIcon.gameObject, false);
        UpdateLetterEndless(LetterCollectManager.currentCollectWrong);
    }

    public void CloseIngameMainUI()
    {
        gameObject.SetActive(false);
    }

    public void SetScore(int score)
    {
        mScoreLab.text = score.ToString();
    }

    public void SetCoin(int coin)
    {
        mCoinLab.text = coin.ToString();
    }

    /// <summary>
    /// Shows the player's health as "current/max" and as the fill of the bar.
    /// </summary>
    public void UpdataPlayerBlood()
    {
        int hp = GamePlayer.SharedInstance.PlayerCurrentBlood;
        int total = GamePlayer.SharedInstance.mPlayerMaxBlood;
        mBloodLab.text = string.Empty + hp + "/" + total;
        mBloodSprite.fillAmount = (float)hp / (float)total;
    }

    public void FinishTiTongNewbieGuide()
    {
        IsShowTiTongNewbieGuide = false;
        NGUITools.SetActive(mTipLab.gameObject, false);
        GameController.SharedInstance.IsPaused = false;
    }

    public void FinishFatWomanNewbieGuide()
    {
        IsShowFatWomanNewbieGuide = false;
        NGUITools.SetActive(mTipLab.gameObject, false);
        GameController.SharedInstance.IsPaused = false;
    }

    /// <summary>
    /// The endless word: collected letters in brackets, the others as they are; a missed letter
    /// (isWrong) hides the word for the rest of the run.
    /// </summary>
    public void UpdateLetterEndless(bool isWrong)
    {
        bool show = !isWrong && GameController.SharedInstance.IsShowLetterInEndless && LetterCollectManager.mLetterDatas.Count > 0;
        NGUITools.SetActive(mLetterLab.gameObject, show);
        if (!show)
        {
            return;
        }
        StringBuilder text = new StringBuilder();
        foreach (LetterData data in LetterCollectManager.mLetterDatas)
        {
            text.Append(data.isFinsh ? "[" + data.strLetter + "]" : data.strLetter);
        }
        mLetterLab.text = text.ToString();
    }

    /// <summary>
    /// A tip that something appears: type 4 is the boss of a finished word.
    /// </summary>
    public void EnemyShowStarted(int type)
    {
        UpdateLetterEndless(false);
        SetTip(type == 4 ? "Boss来袭！" : "小心前方！");
    }

    public void OpenAwardSceneUI()
    {
        SetTip("奖励时间！");
    }

    /// <summary>
    /// Shows the prop that works now and its seconds.
    /// </summary>
    public void ShowPropEffectsUI(ePropFuctionType funcType, PrizeGoodsType goodsType, int goodsID, float countDownTime)
    {
        mPropEffectTime = countDownTime;
        string name = funcType.ToString();
        ItemData item = null;
        if (LoadConfigMgr.Instance.mDicItemData.TryGetValue(goodsID, out item))
        {
            name = item.strItemName;
        }
        NGUITools.SetActive(mPropEffectLab.gameObject, true);
        mPropEffectLab.text = name + " " + Mathf.CeilToInt(countDownTime) + "s";
    }

    public void HidePropEffectsUI()
    {
        mPropEffectTime = 0f;
        NGUITools.SetActive(mPropEffectLab.gameObject, false);
    }

    /// <summary>
    /// The count before a run goes on; 0 hides it.
    /// </summary>
    public void SetWaitGameCountDown(int number)
    {
        NGUITools.SetActive(mCountDownLab.gameObject, number > 0);
        mCountDownLab.text = number.ToString();
    }

    public void SetUIPauseGameState(bool isPause)
    {
        NGUITools.SetActive(mPausePanel, isPause);
        NGUITools.SetActive(mPauseBtn, !isPause);
    }

    public void ShowBloodTipEff()
    {
        mBloodTipEff.SetActive(true);
    }

    public void CloseBloodTipEff()
    {
        mBloodTipEff.SetActive(false);
    }

    public void UpdataPickDropItemNum()
    {
        DropCoinMgr.SetDropCoinNum(GamePlayer.SharedInstance.RDropCount);
    }

    public void PauseGame()
    {
        GameController.SharedInstance.IsPaused = true;
        SetUIPauseGameState(true);
    }

    public void UnPauseGame()
    {
        GameController.SharedInstance.IsPaused = false;
        GameController.SharedInstance.InputController.Reset();
        SetUIPauseGameState(false);
    }

    private void OnClickPauseBtn(GameObject go)
    {
        if (GameController.SharedInstance.IsGameStarted && !GamePlayer.SharedInstance.IsDead)
        {
            PauseGame();
        }
    }

    private void OnClickResumeBtn(GameObject go)
    {
        UnPauseGame();
    }

    public void SetTipTrack(eAppearObject apearObj)
    {
        SetTip(apearObj == eAppearObject.eAppearObject_EnemyorBoss ? "Boss来袭！" : "小心前方！");
    }

    public void FadeOutTipTrack()
    {
        NGUITools.SetActive(mTipLab.gameObject, false);
    }

    private void SetTip(string tip)
    {
        NGUITools.SetActive(mTipLab.gameObject, true);
        mTipLab.text = tip;
    }

    /// <summary>
    /// A new run: no prop effect, tip or count.
    /// </summary>
    public void ResetData()
    {
        HidePropEffectsUI();
        SetWaitGameCountDown(0);
        FadeOutTipTrack();
    }

    public void UpdateSkillSlotsProcess(float progressValue)
    {
        mSpellsProcess.fillAmount = progressValue;
    }

    public void UpdateSpellsBtnUI(bool isCanTrigger)
    {
        UIButton button = mSpellsBtn.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = isCanTrigger;
        }
    }

    /// <summary>
    /// The skill slot starts empty again after its prop works.
    /// </summary>
    public void ResetSpellsData(BonusItemType specificType)
    {
        UpdateSkillSlotsProcess(0f);
        UpdateSpellsBtnUI(false);
    }

    public void PVP_SetEnemyScore(int nScore)
    {
        NGUITools.SetActive(mEnemyScoreLab.gameObject, true);
        mEnemyScoreLab.text = nScore.ToString();
    }

    public void PVP_SetEnemyIcon(int nEnemy)
    {
        NGUITools.SetActive(mEnemyIcon.gameObject, true);
        mEnemyIcon.spriteName = "head" + nEnemy;
    }

    /// <summary>
    /// The panel's buttons take touches only while isCanCollider is true (not under the revive
    /// screen).
    /// </summary>
    public void ControlCollider(bool isCanCollider)
    {
        BoxCollider box = mPauseBtn.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = isCanCollider;
        }
    }

    /// <summary>
    /// The revive effect at pos; nothing is drawn.
    /// </summary>
    public void OnShowShoeEffect(Vector3 pos, bool isCalculate)
    {
    }

    public void IsShowSpellsBtn(bool bIsShow)
    {
        NGUITools.SetActive(mSpellsBtn, bIsShow);
    }
}
