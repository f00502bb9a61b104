/*
 * Shows a combo panel that slides in from its resting spot, holds, and slides back out. Each combo
 * update also gives the panel a scale pulse, and a named combo sends an extra-score label flying
 * to a target point. UpdateComboMainUI runs on each combo change and sets flags and timers; Update
 * then advances the fade-in, fade-out, shake and fly steps every frame. Fade-out starts only after
 * fade-in has ended and no fly is running. Awake must run first, because the resting positions and
 * scale it records are what the animations return to.
 */
using UnityEngine;

public class ComboMainUI : MonoBehaviour 
{
    /// <summary>
    /// Total seconds of the score fly. The label only starts moving after delayFlyTime, so with 1.5
    /// and 0.5 it travels for one second.
    /// </summary>
    float mFlyTime = 1.5f;
    float mDuration = 1.5f;
    float mShakeTime = 1.5f;
    float delayFlyTime = 0.5f;
    /// <summary>
    /// Lerp rate per second. At 60 fps each frame covers 20/60, about a third, of the remaining
    /// distance, so the slide eases out and never lands exactly.
    /// </summary>
    float mFadeFactor = 20f;
    float mShakeFactor = 8f;
    public UILabel ComboCountLab;
    public UILabel ComboStaticLab;
    public UILabel ExtraScoreLab;
    public Transform mTargetPoint;
    public Transform ParentTrans;
    public Transform ScaleRoot;

    private Vector3 originalScoreScale = Vector3.one;
    private Vector3 targetPos = new Vector3(5,  292.3f, 0);
    private Vector3 turnLeftOriginalPos =Vector3.zero;
    private Vector3 originalExtraScorePos = Vector3.zero;   
    
    private bool bFadeIn = false;
    private bool bFadeOut = false;
    private bool bFlyScore = false;
    private bool bShakeScore = false;
    
    private float tempDuration = 0;
    private float tempFadeOutTime = 0;
    private float tempShakeTime = 0;
    private float tempFlyTime = 0;
	
	void Awake()
	{
        originalScoreScale = ExtraScoreLab.transform.localScale;
        turnLeftOriginalPos = ParentTrans.localPosition;
        originalExtraScorePos = ExtraScoreLab.transform.localPosition;
	}

    public void UpdateComboMainUI(string str = "")
    {
        // Named combo: needs ComboCount above 1 and a non-empty str. It restarts the fly from the
        // resting spot at 1.3 times the resting scale and replaces the count with the given text
        // in NGUI colour markup.
        if(GamePlayer.SharedInstance.ComboCount > 1 && !str.Equals(string.Empty))
        {
            bFlyScore = true;
            tempFlyTime = 0;
            ExtraScoreLab.transform.localPosition = originalExtraScorePos;
            ExtraScoreLab.transform.localScale = originalScoreScale * 1.3f;
            ComboCountLab.gameObject.SetActive(false);
            ComboStaticLab.gameObject.SetActive(true);
            ComboStaticLab.text = "[ff7d00]" + str + "[-]";
            ExtraScoreLab.text = string.Empty + (int)GamePlayer.SharedInstance.ExtraScore;
            ExtraScoreLab.gameObject.SetActive(true);
        }
        else if (GamePlayer.SharedInstance.ComboCount > 1 && !bFlyScore)
        {
            ComboCountLab.gameObject.SetActive(true);
            ComboStaticLab.text = "Combo x";
            ComboCountLab.text = string.Empty + GamePlayer.SharedInstance.ComboCount;
            ExtraScoreLab.text = string.Empty + (int)GamePlayer.SharedInstance.ExtraScore;
            ExtraScoreLab.gameObject.SetActive(true);
        }
        else return;

        if(!ParentTrans.gameObject.activeSelf)
        {
            ParentTrans.gameObject.SetActive(true);
        }

        // If the panel was fading out, BeginFadeIn snaps it back to its resting spot and cancels
        // the fade-out. If it is already fading in, it keeps its position and only the timer
        // restarts below.
        if(!bFadeIn)
        {
            BeginFadeIn();
        }
        // Restarting the timer keeps the panel in for a full mDuration after the latest update.
        tempDuration = 0f;

        bShakeScore = true;
        tempShakeTime = 0;
        // The pulse restarts from normal scale and grows toward 1.3 times for mShakeTime seconds.
        ScaleRoot.transform.localScale = Vector3.one;
    }

    public void CloseComboUI()
    {
        // Only hides the panel; the fade, shake and fly flags and timers keep their values.
        ParentTrans.gameObject.SetActive(false);
    }


    void BeginFadeIn()
    {
        ParentTrans.localPosition = turnLeftOriginalPos;
        
        ExtraScoreLab.transform.localPosition = originalExtraScorePos;
        // A named combo's fly keeps the 1.3x start it has just been given.
        if (!bFlyScore)
        {
            ExtraScoreLab.transform.localScale = originalScoreScale;
        }

        bFadeOut = false;
        tempFadeOutTime = 0;
        bFadeIn = true;
    }

    void doFadeIn()
    {
        tempDuration += Time.deltaTime;

        ParentTrans.localPosition = Vector3.Lerp(ParentTrans.localPosition, targetPos, Time.deltaTime * mFadeFactor);

        // After mDuration seconds (1.5) of sliding in, the panel switches to fade-out.
        if(tempDuration >= mDuration)
        {
            tempDuration = 0f;

            bFadeIn = false;
            
            bFadeOut = true;
        }
    }
    
    void doFadeOut()
    {
        tempFadeOutTime += Time.deltaTime;
        
        ParentTrans.localPosition = Vector3.Lerp(ParentTrans.localPosition, turnLeftOriginalPos, Time.deltaTime * mFadeFactor);

        if(tempFadeOutTime >= mDuration)
        {
            // Snaps exactly home, since the lerp only approaches it, then hides the panel.
            ParentTrans.localPosition = turnLeftOriginalPos;
            
            tempFadeOutTime = 0;
            ParentTrans.gameObject.SetActive(false);
            bFadeOut = false;
        }
    }

    void doShakeScore()
    {
        tempShakeTime += Time.deltaTime;

        ScaleRoot.localScale = Vector3.Lerp(ScaleRoot.localScale, Vector3.one * 1.3f, Time.deltaTime * mShakeFactor);
        
        if(tempShakeTime >= mShakeTime)
        {
            tempShakeTime = 0;
            bShakeScore = false;
        }

    }

    void doFlyScore()
    {
        tempFlyTime += Time.deltaTime;
        
        // With the defaults, the label waits from 0 to 0.5 s. From 0.5 to 1.5 s it eases toward
        // mTargetPoint and toward 0.8 times the resting scale. At 1.5 s it hides and the main
        // score display is set to the player's Score.
        if(tempFlyTime >= mFlyTime)
        {
            bFlyScore = false; 
            tempFlyTime = 0;
            ExtraScoreLab.gameObject.SetActive(false);
            IngameUIMgr.Instance.SetScore(GamePlayer.SharedInstance.Score);
        }
        else if(tempFlyTime >= delayFlyTime)
        {
            // Works in world space because the goal is mTargetPoint's world position.
            ExtraScoreLab.transform.position = Vector3.Lerp(ExtraScoreLab.transform.position, mTargetPoint.position, Time.deltaTime * 5f);
            ExtraScoreLab.transform.localScale = Vector3.Lerp(ExtraScoreLab.transform.localScale, originalScoreScale * 0.8f, Time.deltaTime * 5f);
        }
    }
    
    void Update()
    {
        if(bFadeIn)
        {
            doFadeIn();
        }
        
        // Fade-out waits until fade-in has finished and any score fly has ended.
        if(!bFadeIn && bFadeOut && !bFlyScore)
        {
            doFadeOut();
        }

        if(bShakeScore)
        {
            doShakeScore();
        }
    
        if(bFlyScore)
        {
            doFlyScore();
        }
    }
}
