/*
 * Plays the win screen as a sequence driven by Update and kept in step. The score counts up, then
 * remaining health is turned into points at 10 per health point while the health display drains.
 * Then the level result is computed and the stars are shown before the reward panel opens.
 * OpenLevelWinUI resets every counter and starts the sequence by setting step to 1, but only when
 * the stage has config data; otherwise step stays 0 and Update does nothing.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 游戏胜利界面
/// </summary>
public class LevelWinUI : MonoBehaviour
{
    public UILabel scoreLabel;
    public UISprite[] stars;
    public GameObject hp2ScoreEffect;

    void Update()
    {
        switch (step)
        {
            case 1:
                // Step 1 adds about a quarter of the total each frame and clamps once the count
                // passes the total. Example: a total of 100 counts 25, 50, 75 and 100, then clamps
                // on the fifth frame, because reaching exactly 100 does not pass it.
                scoreCountdown += nScoreAddNum;

                if (scoreCountdown > toatalScore)
                {
                    scoreCountdown = toatalScore;
                    // step becomes 2 here, and wait() raises it to 3 within the same frame because
                    // a coroutine runs up to its first yield inside StartCoroutine. Update
                    // therefore never handles step 2.
                    step++;
                    StartCoroutine(wait());

                    NGUITools.SetActive(hp2ScoreEffect, true);
                    TweenTransform tween0 = hp2ScoreEffect.GetComponent<TweenTransform>();
                    tween0.ResetToBeginning();
                    tween0.PlayForward();
                }

                scoreLabel.text = scoreCountdown.ToString();
                break;

            case 3:
                // Step 3 counts the health bonus at hpScore/20 per frame, at least 1. Example: 5
                // health gives hpScore 50 in steps of 2, passing 50 on the 26th frame.
                hpCountdown += hpAddNum;
                if (hpCountdown > hpScore)
                {
                    hpCountdown = hpScore;
                    // The final score is written only once the count ends, as the score total plus
                    // the health points.
                    GamePlayer.SharedInstance.Score = toatalScore + hpCountdown;

                    AudioManager.SharedInstance.StopGameEffectsMusic(AudioManager.Sound_List.RollScoreA);
                    AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.RollScoreEnd);

                    step++;
                }

                // Health falls as its points are counted (10 a point of health) and stops at zero.
                int nHp = (hpScore - hpCountdown) / 10;
                if (nHp < 0)
                {
                    nHp = 0;
                }
                GamePlayer.SharedInstance.PlayerCurrentBlood = nHp;
                HeadControl.Instance.UpdataHeadControl();
                scoreLabel.text = (toatalScore + hpCountdown).ToString();
                break;

            // Step 4 runs once and moves on to 5, which no case handles, so showStar takes over
            // from here.
            case 4:
                GameLevelMgr.SharedInstance.CalcLevelResult(bIsFirstPass);
                GameProfile.SharedInstance.Player.UpdateRunResult(toatalScore + hpCountdown, 0);

                ScoreVerify.Instance.AddVeriftData(eVerifyEnum.eVerifyEnum_LevelHpScore, hpCountdown);

                StartCoroutine(showStar());
                step++;
                break;
        }
    }

    /// <summary>
    /// Hides the effect after one second and puts it back at its tween start so the next play
    /// begins there.
    /// </summary>
    private IEnumerator wait()
    {
        step++;
        yield return new WaitForSeconds(1.0f);

        NGUITools.SetActive(hp2ScoreEffect, false);
        TweenTransform tween0 = hp2ScoreEffect.GetComponent<TweenTransform>();
        hp2ScoreEffect.transform.localPosition = tween0.from.localPosition;
    }

    int toatalScore;
    int scoreCountdown;
    int nScoreAddNum;

    int hpCountdown;
    int hpScore;
    int hpAddNum;

    int step;
    int nLevelId;
    bool bIsFirstPass;

    public void OpenLevelWinUI(int nLevelId, bool bIsFirstPass)
    {
        gameObject.SetActive(true);
        NGUITools.SetActive(stars[0].gameObject, false);
        NGUITools.SetActive(stars[1].gameObject, false);
        NGUITools.SetActive(stars[2].gameObject, false);

        this.nLevelId = nLevelId;
        this.bIsFirstPass = bIsFirstPass;
        
        step = 0;
        
        int curAddScore = LevelResultMainUI.AddScorePercent();

        toatalScore = LevelResultMainUI.GetTotalScore(curAddScore);
        nScoreAddNum = System.Math.Max(toatalScore / 4, 1);
        scoreCountdown = 0;

        // Each health point is worth 10 points. Both increments have a floor of 1, so counting
        // ends even for very small totals.
        hpScore = GamePlayer.SharedInstance.PlayerCurrentBlood * 10;
        hpAddNum = System.Math.Max(hpScore / 20, 1);
        hpCountdown = 0;

        GameProfile.SharedInstance.Serialize();

        FubenConfigData fubenData = null;
        if (LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(nLevelId, out fubenData))
        {
            if (fubenData != null)
            {
                //播放音效
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.RollScoreA, true);

                step = 1;
            }
            else
            {
                Debug.LogError("Can not find LevelAwardConfigData ! LevelId : " + nLevelId);
            }
        }

        ScoreVerify.Instance.AddVeriftData(eVerifyEnum.eVerifyEnum_Distance, GameController.SharedInstance.DistanceTraveled);
        ScoreVerify.Instance.AddVeriftData(eVerifyEnum.eVerifyEnum_ScoreAddition, curAddScore);
    }

    /// <summary>
    /// Star counts outside 1–3 leave the sprite names as they were. After 0.3 s all three stars
    /// appear and scale in together. 2.2 s later this panel hides and the reward panel opens with
    /// the level id and first-pass flag stored by OpenLevelWinUI.
    /// </summary>
    private IEnumerator showStar()
    {
        int nStar = GameLevelMgr.SharedInstance.LevelStar;
        switch (nStar)
        {
            case 1:
                stars[0].spriteName = "starYellow";
                stars[1].spriteName = "starGray";
                stars[2].spriteName = "starGray";
                break;

            case 2:
                stars[0].spriteName = "starYellow";
                stars[1].spriteName = "starYellow";
                stars[2].spriteName = "starGray";
                break;

            case 3:
                stars[0].spriteName = "starYellow";
                stars[1].spriteName = "starYellow";
                stars[2].spriteName = "starYellow";
                break;

            default:
                break;
        }

        yield return new WaitForSeconds(0.3f);

        NGUITools.SetActive(stars[0].gameObject, true);
        NGUITools.SetActive(stars[1].gameObject, true);
        NGUITools.SetActive(stars[2].gameObject, true);

        TweenScale tween0 = stars[0].GetComponent<TweenScale>();
        TweenScale tween1 = stars[1].GetComponent<TweenScale>();
        TweenScale tween2 = stars[2].GetComponent<TweenScale>();
        tween0.ResetToBeginning();
        tween0.PlayForward();
        tween1.ResetToBeginning();
        tween1.PlayForward();
        tween2.ResetToBeginning();
        tween2.PlayForward();


        yield return new WaitForSeconds(2.2f);

        gameObject.SetActive(false);
        LevelResultUIMgr.Instance.OpenLevelRewardUI(nLevelId, bIsFirstPass);
        IngameUIMgr.Instance.CloseIngameMainUI();
    }

}
