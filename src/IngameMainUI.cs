using UnityEngine;

/// <summary>
/// The main in-run panel: score, coins, health and the run's other indicators. IngameUIMgr
/// forwards to it.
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

    void Awake()
    {
        Instance = this;
    }

    public void OpenIngameMainUI()
    {
        gameObject.SetActive(true);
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
        throw new System.NotImplementedException();
    }

    public void FinishFatWomanNewbieGuide()
    {
        throw new System.NotImplementedException();
    }

    public void UpdateLetterEndless(bool isWrong)
    {
        throw new System.NotImplementedException();
    }

    public void EnemyShowStarted(int type)
    {
        throw new System.NotImplementedException();
    }

    public void OpenAwardSceneUI()
    {
        throw new System.NotImplementedException();
    }

    public void ShowPropEffectsUI(ePropFuctionType funcType, PrizeGoodsType goodsType, int goodsID, float countDownTime)
    {
        throw new System.NotImplementedException();
    }

    public void HidePropEffectsUI()
    {
        throw new System.NotImplementedException();
    }

    public void SetWaitGameCountDown(int number)
    {
        throw new System.NotImplementedException();
    }

    public void SetUIPauseGameState(bool isPause)
    {
        throw new System.NotImplementedException();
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
        throw new System.NotImplementedException();
    }

    public void PauseGame()
    {
        throw new System.NotImplementedException();
    }

    public void UnPauseGame()
    {
        throw new System.NotImplementedException();
    }

    public void SetTipTrack(eAppearObject apearObj)
    {
        throw new System.NotImplementedException();
    }

    public void FadeOutTipTrack()
    {
        throw new System.NotImplementedException();
    }

    public void ResetData()
    {
        throw new System.NotImplementedException();
    }

    public void UpdateSkillSlotsProcess(float progressValue)
    {
        throw new System.NotImplementedException();
    }

    public void UpdateSpellsBtnUI(bool isCanTrigger)
    {
        throw new System.NotImplementedException();
    }

    public void ResetSpellsData(BonusItemType specificType)
    {
        throw new System.NotImplementedException();
    }

    public void PVP_SetEnemyScore(int nScore)
    {
        throw new System.NotImplementedException();
    }

    public void PVP_SetEnemyIcon(int nEnemy)
    {
        throw new System.NotImplementedException();
    }

    public void ControlCollider(bool isCanCollider)
    {
        throw new System.NotImplementedException();
    }

    public void OnShowShoeEffect(Vector3 pos, bool isCalculate)
    {
        throw new System.NotImplementedException();
    }

    public void IsShowSpellsBtn(bool bIsShow)
    {
        throw new System.NotImplementedException();
    }
}
