/*
 * Each StartUpFade call restarts the tip from the local position saved on its first call; Update
 * then moves it from the Up state to FadeOut and back to Nor, where it idles until started again.
 */
using UnityEngine;

/// <summary>
/// Floats a tip up for the first half of its time and fades it out over the second half, then
/// hides it and hands it back through mEndCallBackFunction.
/// </summary>
public class UIUpFadeOut : MonoBehaviour
{
	public delegate void AnimationEndFunction(GameObject go);

	public AnimationEndFunction mEndCallBackFunction;

	/// <summary>
	/// Rise in local units per second.
	/// </summary>
	public float mUpSpeed = 60f;

	private eUpFadeOutState mUpFadeOutState = eUpFadeOutState.eUpFadeOutState_Nor;
	private float mDurTime;
	private float mRunningTime;
	private Vector3 mSrcLocalPosition;
	private bool mIsSavePosition = false;

	public void StartUpFade(float durTime)
	{
		// The position is saved only once, so a restart during the rise does not take the raised
		// position as its origin.
		if (mIsSavePosition == false)
		{
			mIsSavePosition = true;
			mSrcLocalPosition = transform.localPosition;
		}
		gameObject.SetActive(true);
		transform.localPosition = mSrcLocalPosition;
		SetAlpha(1f);
		mDurTime = durTime;
		mRunningTime = 0f;
		mUpFadeOutState = eUpFadeOutState.eUpFadeOutState_Up;
	}

	public void ResetUpFade()
	{
		mUpFadeOutState = eUpFadeOutState.eUpFadeOutState_Nor;
		mRunningTime = 0f;
		if (mIsSavePosition)
		{
			transform.localPosition = mSrcLocalPosition;
		}
		SetAlpha(1f);
	}

	void Update()
	{
		if (mUpFadeOutState == eUpFadeOutState.eUpFadeOutState_Nor)
		{
			return;
		}
		mRunningTime += Time.deltaTime;
		// A durTime of zero or less ends on the first frame, before halfTime is ever divided by.
		if (mRunningTime >= mDurTime)
		{
			mUpFadeOutState = eUpFadeOutState.eUpFadeOutState_Nor;
			gameObject.SetActive(false);
			if (mEndCallBackFunction != null)
			{
				mEndCallBackFunction(gameObject);
			}
			return;
		}
		float halfTime = mDurTime / 2f;
		if (mUpFadeOutState == eUpFadeOutState.eUpFadeOutState_Up)
		{
			transform.localPosition += Vector3.up * mUpSpeed * Time.deltaTime;
			if (mRunningTime >= halfTime)
			{
				mUpFadeOutState = eUpFadeOutState.eUpFadeOutState_FadeOut;
			}
		}
		else
		{
			// Example: durTime 2 gives halfTime 1, so at 1.5 seconds alpha is 1 - 0.5 / 1 = 0.5.
			SetAlpha(1f - (mRunningTime - halfTime) / halfTime);
		}
	}

	private void SetAlpha(float alpha)
	{
		// Children are read on every call, so widgets added under the tip later fade too.
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; i++)
		{
			widgets[i].alpha = alpha;
		}
	}
}
