/*
 * Loops a tap-and-slide hint while the object is enabled. Each pass sets the finger at its start
 * with the released sprite and the effect at half scale. It switches to the pressed sprite and
 * full-size effect after dWaitExpandScaleTime, and hides the effect after
 * dWaitEnableEffectSptTime. It then slides the finger along x over dMoveFingerTime and starts
 * itself again. Starting and stopping the coroutine by its string name is what lets OnDisable stop
 * the restarted pass too.
 */
using UnityEngine;
using System.Collections;

public class FingerGuideItem : MonoBehaviour {
	[SerializeField]
	private UISprite mFinger;

	[SerializeField]
	private UISprite mEffect;

	[SerializeField]
	private Vector3 mFingerStartPos;

	[SerializeField]
	private Vector3 mFingerEndPos;

	private Vector3 effectOriginScale;

	[SerializeField]
	private float dEffectLowScale = 0.5f;

	/// <summary>
	/// 手指移动的时间
	/// </summary>
	[SerializeField]
	private float dMoveFingerTime = 0.01f;

	/// <summary>
	/// 等待效果放大的时间
	/// </summary>
	[SerializeField]
	private float dWaitExpandScaleTime = 0.1f;

	/// <summary>
	/// 等待光效关闭的时间
	/// </summary>
	[SerializeField]
	private float dWaitEnableEffectSptTime = 0.05f;
	// Use this for initialization
	void Awake()
	{
		// Read before any pass scales the effect, so it is the full size each pass returns to.
		effectOriginScale = mEffect.transform.localScale;
	}

	void OnEnable()
	{
		StartCoroutine("PlayFingerGuideEffect");
	}

	IEnumerator PlayFingerGuideEffect()
	{
		mFinger.transform.localPosition = mFingerStartPos;
		mFinger.spriteName = "FingerRelease";
		mEffect.enabled = true;
		mEffect.transform.localScale = dEffectLowScale * effectOriginScale;
		float waitTime = Time.time + dWaitExpandScaleTime;
		while(Time.time < waitTime)
		{
			yield return null;
		}
		mFinger.spriteName = "FingerPressed";
		mEffect.transform.localScale = effectOriginScale;
		waitTime = Time.time + dWaitEnableEffectSptTime;
		while(Time.time < waitTime)
		{
			yield return null;
		}
		mEffect.enabled = false;
		float startTime = Time.time;
		Vector3 fingerCurrentPos = mFinger.transform.localPosition;
		float distance = mFingerEndPos.x - fingerCurrentPos.x;
		float startX = fingerCurrentPos.x;
		while(Time.time < startTime + dMoveFingerTime)
		{
			// Linear in x only, and y and z keep their start values. Halfway through
			// dMoveFingerTime, x is halfway from startX to the end x.
			fingerCurrentPos.x = (Time.time - startTime) * (mFingerEndPos.x - startX) / dMoveFingerTime + startX;
			mFinger.transform.localPosition = fingerCurrentPos;
			yield return null;
		}
		StartCoroutine("PlayFingerGuideEffect");

	}

	void OnDisable()
	{
		StopCoroutine("PlayFingerGuideEffect");
	}

}
