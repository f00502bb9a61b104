/*
 * Drives a pooled boss-fight item through its life. SetData binds a value, an id and the factory
 * that owns the item, and OnRecycle returns every effect, flag and child transform to its rest
 * state before reuse. FlyToBoss arcs the item onto the boss's live position and then runs a
 * callback supplied by the caller. Fly and RotateItem run side by side, and OnFlyFinish fires only
 * after both have ended. Clearing goes through ClearMySelf, which may wait for the expose effect,
 * and then RealClearMySelf, which hands the item back to the factory or, without one, recycles and
 * hides it itself.
 */
using UnityEngine;
using System.Collections;
using System;

public class BossItemBase : MonoBehaviour
{
	/// <summary>
	/// Zeroed by OnRecycle; subclasses use it as a base amount, for example the weapon's crash
	/// damage.
	/// </summary>
	protected int value;
	/// <summary>
	/// Subclasses cast this to their own enum to choose behaviour, so it must match the enum of the
	/// subclass that reads it.
	/// </summary>
	public int id = 0;
	/// <summary>
	/// Set by SetData and cleared by OnRecycle; when it is null, RealClearMySelf recycles locally
	/// instead of calling DeleteItem.
	/// </summary>
	protected BossFactory mBossFactory;
	/// <summary>
	/// Stored by FlyToBoss, run once FlyToBossCoroutine leaves its loop, and dropped by OnRecycle.
	/// </summary>
	private Action OnFlyToBossFinish;
	[SerializeField] protected ParticleSystem mExposeEffect;
	[SerializeField] protected ParticleSystem mCollectEffect;
	[SerializeField] protected Transform mNeedToResetTransformItem;
    /// <summary>
    /// When true, Update skips the behind-the-player check, so the item stays until it is cleared
    /// some other way.
    /// </summary>
    [SerializeField]
    protected bool bBossEndless = false;

	public virtual void SetData (int val, BossFactory factory,int i)
	{
		value = val;
		mBossFactory = factory;
        id = i;
	}


    [SerializeField]
    protected ParticleSystem mStartFlyEffect;//开始飞行的尾巴特效

    
    /// <summary>
    /// Resets all runtime state so a pooled instance starts fresh: it stops and clears the effects,
    /// cancels a pending delayed clear, clears the motion flags and restores the child transform to
    /// identity.
    /// </summary>
    public virtual void OnRecycle()
    {
        OnFlyToBossFinish = null;
		value = 0;
        if (mExposeEffect != null) 
        {
            mExposeEffect.Stop(true);
            mExposeEffect.Clear(true);
        }
        if (mCollectEffect != null)
			mCollectEffect.Stop();
        if (mStartFlyEffect != null)
        {
            mStartFlyEffect.Stop(true);
            mStartFlyEffect.Clear(true);
        }
        // Cancels the timer ClearMySelf may have set; without this, a reused instance could be
        // deleted mid-play when the old timer fires.
        CancelInvoke("RealClearMySelf");

        bStartMoving = false;
        bRotateFinish = bFlyFinish = false;
		mBossFactory = null;
        if (mNeedToResetTransformItem != null)
        {
            mNeedToResetTransformItem.localPosition = Vector3.zero;
            mNeedToResetTransformItem.localRotation = Quaternion.identity;
            mNeedToResetTransformItem.localScale = Vector3.one;
        }
    }

	/// <summary>
	/// For non-endless items, this clears the item once it is more than 20 units ahead of the
	/// player on z, and it skips the expose effect. Because it runs every frame, the check repeats
	/// for as long as the item stays active past that point.
	/// </summary>
	protected virtual void  Update ()
	{
        if (!bBossEndless)
        {
            if (transform.position.z > GamePlayer.SharedInstance.transform.position.z + 20)
            {
                RealClearMySelf();
            }
        }
	}

    public void ClearMySelf()
	{
        // Plays the expose effect and delays the real clear by the effect's duration, so the
        // effect finishes before the item goes. With no effect, or when player particle effects
        // are disallowed, it clears at once.
        if (mExposeEffect != null && GamePlayer.SharedInstance.IsAllowSpawnPlayerParticleEffect) 
        { 
            mExposeEffect.Play();
            Invoke("RealClearMySelf", mExposeEffect.duration);
        }
        else
        {
            RealClearMySelf();
        }
    }

	private void RealClearMySelf()
	{
		// When the factory is set, it owns removal; otherwise the item recycles and deactivates
		// itself.
		if (mBossFactory != null)
		{
			mBossFactory.DeleteItem(this);
		}
 
        else
        {
            OnRecycle();
            NGUITools.SetActive(gameObject, false);
		} 
	}

	/// <summary>
	/// Stops the expose effect, starts the trail effect, stores the callback and launches the arc
	/// toward the boss. The callback is stored before the active check, so on an inactive object it
	/// is kept but never run by this call.
	/// </summary>
	public void FlyToBoss (Action act, float dFlyTime = 0.8f , float dStartYSpeed = 30f  , float dReachTopTimeScale = 0.4375f)
	{
		if (mExposeEffect != null) 
        {
            mExposeEffect.Stop(true);
			mExposeEffect.Clear(true);
		}
        if (mStartFlyEffect != null)
        {
            mStartFlyEffect.Play();
        }
		OnFlyToBossFinish = act;
        if (!gameObject.activeInHierarchy)
        {
            Debug.LogError(this + "'s active is false.");
            return;
        }
		StartCoroutine (FlyToBossCoroutine (dFlyTime ,transform.position, dStartYSpeed, dReachTopTimeScale));
	}

    /// <summary>
    /// 飞行分为两段
    /// 第一段，以指定的初速度向上飞行，速度逐渐减小，到达最高点
    /// 第二段，下落，下落距离与时间的平方成正比
    /// 飞行时间为 dFlyTime， 飞行最高点时间占总飞行时间的百分比为 dReachTopTimeScale
    /// </summary>
    /// <param name="dFlyTime">飞行时间</param>
    /// <param name="startPos">飞行起始点</param>
    /// <param name="dStartYSpeed">开始的初速度</param>
    /// <param name="dReachTopTimeScale">到最高点时间占飞行总时间的比例</param>
    IEnumerator FlyToBossCoroutine (float dFlyTime,
                                    Vector3 startPos,
                                    float dStartYSpeed,
                                    float dReachTopTimeScale)
    {
        float startTime = Time.time;
        while (Time.time - startTime <= dFlyTime)
        {
            // Read every frame, so the arc ends where the boss is now rather than where it was at
            // launch.
            Vector3 dBossPos = BossManager.Instance.GetBossPosition();
            
            float amount = Mathf.Clamp01((Time.time - startTime) / dFlyTime);

            Vector3 resultPos = Vector3.Lerp(startPos, dBossPos, amount);

            float currentAxis = (Time.time - startTime) / dFlyTime;
            // Peak height above the start, taken as the area under a speed that falls linearly
            // from dStartYSpeed to zero over the rise time. With the defaults of 0.8 s, 30 and
            // 0.4375, the rise lasts 0.35 s and the peak is 15 × 0.35 = 5.25 units up.
            float sFirstPhrase = dStartYSpeed / 2.0f * dFlyTime * dReachTopTimeScale;

            // The drop needed from the peak to the boss's current height, so the second phase ends
            // level with the boss.
            float sSecondPhrase =  sFirstPhrase -
                                   dBossPos.y + startPos.y;

            if (currentAxis <= dReachTopTimeScale)
            {
                float vCurrent = Mathf.Lerp(dStartYSpeed, 0,
                                            currentAxis / dReachTopTimeScale);
                float dPassTime = (Time.time - startTime);

                // The average of the start and current speeds, times the elapsed time, gives the
                // height risen. At the top time this equals sFirstPhrase, so the two phases meet.
                resultPos.y = startPos.y + (vCurrent + dStartYSpeed) / 2 * dPassTime;
            }
            else
            {
                float tCurrent = Time.time - startTime - dFlyTime * dReachTopTimeScale;
                float tTotal = dFlyTime - dFlyTime * dReachTopTimeScale;
                
                // Grows with the square of the falling time; when tCurrent reaches tTotal it
                // equals sSecondPhrase, which puts y at the boss height.
                float sDropDistance = sSecondPhrase * 
                                      tCurrent * tCurrent
                                      / tTotal / tTotal;

                resultPos.y = startPos.y + sFirstPhrase - sDropDistance;
            }

            transform.position = resultPos;
            yield return null;
        }

		// Runs after the loop exits, on the first frame past dFlyTime; the trail is stopped only
		// after the callback returns.
		if (OnFlyToBossFinish != null)
			OnFlyToBossFinish ();

        //结束飞行特效
        if(mStartFlyEffect != null)
        {
            mStartFlyEffect.Stop(true);
            mStartFlyEffect.Clear(true);
        }

        yield return null;
    }

    protected bool bStartMoving = false;

    /// <summary>
    /// Each coroutine sets its own flag and then checks the other's, so whichever of rotation or
    /// flight ends second calls OnFlyFinish, once per pair.
    /// </summary>
    private bool bRotateFinish = false;
    private bool bFlyFinish = false; 

    public void RotateItem(Quaternion startRotation,
                           Quaternion endRotation,
                           float dRotateTime = 1.0f,
                           float delay = 0.0f)
    {
        // Cleared before the active check. If the object is inactive, no coroutine starts and the
        // flag stays false, so OnFlyFinish is not reached.
        bRotateFinish = false;
        if(gameObject.activeInHierarchy)
            StartCoroutine(RotateCoroutine(startRotation ,
                                           endRotation, 
                                           dRotateTime ,
                                           delay));
    }
    
    public void Fly (Vector3 startPos ,
                     Vector3 endPos , 
                     float dFlyTime = 1.0f,
                     float dReachTopTimeScale = 0.5f , 
                     float dStartYSpeed = 35.0f)
    {
        bFlyFinish = false;
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(FlyCoroutine(startPos, endPos, dFlyTime, dReachTopTimeScale, dStartYSpeed));
        }
    }

    /// <summary>
    /// 两个协程都完成了该方法才会被调用 
    /// </summary>
    protected virtual void OnFlyFinish()
    { 
    }

    public IEnumerator RotateCoroutine (Quaternion startRotation,
                                        Quaternion endRotation,
                                        float dRotateTime,
                                        float delay) 
    {
        yield return new WaitForSeconds(delay);

        float startTime = Time.time;
        float amount = 0;
        
        while (Time.time - startTime <= dRotateTime) 
        {
            amount = Mathf.Clamp01((Time.time - startTime) / dRotateTime);
            transform.rotation =  Quaternion.Lerp (startRotation, endRotation, amount);
        yield return null;
        }

        bRotateFinish = true;
        if (bFlyFinish)
        {
            OnFlyFinish();
        }
    }

    /// <summary>
    /// 飞行逻辑： xz 线性插值 , y 先上升 , 到达峰顶后下落
    /// </summary>
    /// <param name="dFlyTime">飞行时间</param>
    /// <param name="startPos">飞行起始点</param>
    /// <param name="endPos">飞行结束点</param>
    /// <param name="reachTopTimeScale">到最高点时间占飞行总时间的百分比的比例</param>
    /// <param name="dStartYSpeed">开始的初速度， 由它决定在最高点时的高度</param>
    public IEnumerator FlyCoroutine (Vector3 startPos ,
                                     Vector3 endPos , 
                                     float dFlyTime,
                                     float reachTopTimeScale , 
                                     float dStartYSpeed)
    {
        float startTime = Time.time;
        Vector2 startXZ = new Vector2(startPos.x, startPos.z);
        Vector2 endXZ = new Vector2(endPos.x, endPos.z);

        // Snaps to the start first, so the flight begins there even if the item was elsewhere.
        transform.position = startPos;

        while(Time.time - startTime <= reachTopTimeScale * dFlyTime)
        {
            float dPassTime = Time.time - startTime;
            float dPassXZAmount = Mathf.Clamp01(dPassTime / dFlyTime);
            // XZ moves linearly across the whole flight, not just this phase.
            Vector2 currentXZ = Vector2.Lerp(startXZ, endXZ, dPassXZAmount);
            float currentY = 0;
            // Constant deceleration of dStartYSpeed per rise time brings the speed to zero at the
            // top. The defaults of 1 s, 0.5 and 35 give a 0.5 s rise that peaks 35 × 0.5 / 2 =
            // 8.75 units above the start.
            currentY = dStartYSpeed * dPassTime - 0.5f * dStartYSpeed * dPassTime * dPassTime / (reachTopTimeScale * dFlyTime) + startPos.y;
            transform.position = new Vector3(currentXZ.x, currentY, currentXZ.y);
            yield return null;
        }

        while (Time.time - startTime <= dFlyTime)
        {
            float dPassTime = Time.time - startTime;
            float dPassXZAmount = Mathf.Clamp01(dPassTime / dFlyTime);
            Vector2 currentXZ = Vector2.Lerp(startXZ, endXZ, dPassXZAmount);

            float currentY = 0;

            float dUpDistance = dStartYSpeed / 2.0f * dFlyTime * reachTopTimeScale;

            // The total drop from the peak to the end height, scaled by the squared fraction of
            // fall time so that y lands on endPos.y.
            float s = startPos.y + dUpDistance - endPos.y;
            dPassTime -= dFlyTime * reachTopTimeScale;
            float dTotalTime = dFlyTime - dFlyTime * reachTopTimeScale;
            currentY = startPos.y + dUpDistance - s * dPassTime * dPassTime / dTotalTime / dTotalTime;

            transform.position = new Vector3(currentXZ.x, currentY, currentXZ.y);
            yield return null;
        }

        // Snaps to the exact end, since the loop stops on the first frame past dFlyTime.
        transform.position = endPos;
        yield return null;

        // Set one frame after the snap; then the completion handshake with RotateCoroutine runs.
        bFlyFinish = true;
        if (bRotateFinish)
        {
            OnFlyFinish();
        }
    }
}
