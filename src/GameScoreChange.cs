/*
 * Plays a brief popup effect on a UILabel: OpenGameScoreTrans activates the object and resets
 * position, scale and alpha for one of three states, then Update advances a timer and
 * UpdateGameScore moves, scales and fades the label. When the state's duration runs out,
 * CloseGameScoreTrans hides the object and passes it to mEndCallBackFunction.
 */
using UnityEngine;
using System;

public class GameScoreChange : MonoBehaviour {

	public delegate void AnimationEndFunction(GameObject go);

	public UILabel mTrans;
	float mDurTime;
	float mFadeTime;
	float mRunningTime;
	eGameScoreState mGameScoreState;

	/// <summary>
	/// Seconds per state, indexed by the state's integer value, so that value must be 0 to 2; a
	/// 0.6/0.3 pair gives 0.3 s of motion, then 0.3 s of fading.
	/// </summary>
	float[] mStateDurTime = new float[]{0.6f, 0.8f, 0.6f};
	float[] mStateFadeTime = new float[]{0.3f, 0.3f, 0.2f};

	float mHorizontalSpeed = 200;
	float mGravitySpeed = -700;
	/// <summary>
	/// Vertical speed starts at 200 for AddScore and at 0 otherwise, then drops by 700 per second,
	/// so AddScore labels rise and then fall while SubHp labels only fall.
	/// </summary>
	float mAddGravitySpeed;
	float mHorizontalDir = 1;
	Vector3 mSrcLocalScale = Vector3.zero;
	bool mIsSaveLocalScale = false;

	public AnimationEndFunction mEndCallBackFunction;

	public void OpenGameScoreTrans(eGameScoreState state){
		gameObject.SetActive(true);
		mRunningTime = 0;
		mGameScoreState = state;
		int stateIndex = (int)mGameScoreState;
		mDurTime = mStateDurTime[stateIndex];
		mFadeTime = mStateFadeTime[stateIndex];
		int dir = UnityEngine.Random.Range(0, 2);
		mHorizontalDir = dir == 0 ?1 : -1;
		mAddGravitySpeed = state == eGameScoreState.eGameScoreState_AddScore ? 200 : 0;

		// Captured once, so each reopen restarts from the original scale rather than the enlarged
		// one left by the last run.
		if (mIsSaveLocalScale == false) {
			mIsSaveLocalScale = true;
			mSrcLocalScale = mTrans.transform.localScale;
		}

		mTrans.transform.localPosition = Vector3.zero;
		mTrans.transform.localScale = mSrcLocalScale;
		Color c = mTrans.color;
		c.a = 1.0f;
		mTrans.color = c;
	}

	public void CloseGameScoreTrans(){
		gameObject.SetActive(false);
		if(mEndCallBackFunction != null){
			mEndCallBackFunction(gameObject);
		}
	}

	void UpdateGameScore(){

		if (mGameScoreState == eGameScoreState.eGameScoreState_AddScore) {
			float showTime = mDurTime - mFadeTime;
			if(mRunningTime < showTime){
				float lerpTime = mRunningTime / showTime;
				Vector3 srcPos = mTrans.transform.localPosition;
				mAddGravitySpeed += mGravitySpeed * Time.deltaTime;
				mTrans.transform.localPosition += Vector3.up * mAddGravitySpeed * Time.deltaTime;

				// The weight climbs from 0 to 1 over the first half of the show time, then falls
				// back; with show 0.3, t 0.1 and t 0.2 both give 0.667.
				lerpTime = mRunningTime / (showTime / 2.0f);
				bool isSmall = lerpTime > 1.0f ? true:false;
				lerpTime = isSmall == true ? 2.0f - lerpTime : lerpTime;
				Vector3 srcScale = mTrans.transform.localScale;
				mTrans.transform.localScale = Vector3.Lerp(srcScale, mSrcLocalScale * 2, lerpTime);
			}else{
				// Alpha moves from its current value toward 0 by the elapsed fraction of the fade
				// time.
				float lerpTime = (mRunningTime - showTime) / mFadeTime;
				Color c = mTrans.color;
				c.a = Mathf.Lerp(c.a, 0, lerpTime);
				mTrans.color = c;
			}
		}else if(mGameScoreState == eGameScoreState.eGameScoreState_SubHp){
			float showTime = mDurTime - mFadeTime;
			if(mRunningTime < showTime){
				float lerpTime = mRunningTime / showTime;
				Vector3 srcPos = mTrans.transform.localPosition;
				mAddGravitySpeed += mGravitySpeed * Time.deltaTime;
				// Drifts 200 units per second toward the side picked at open.
				mTrans.transform.localPosition += Vector3.right * mHorizontalSpeed * Time.deltaTime * mHorizontalDir + Vector3.up * mAddGravitySpeed * Time.deltaTime;

				lerpTime = mRunningTime / (showTime / 2.0f);
				bool isSmall = lerpTime > 1.0f ? true:false;
				lerpTime = isSmall == true ? 2.0f - lerpTime : lerpTime;
				Vector3 srcScale = mTrans.transform.localScale;
				mTrans.transform.localScale = Vector3.Lerp(srcScale, mSrcLocalScale * 2, lerpTime);
			}else{
				float lerpTime = (mRunningTime - showTime) / mFadeTime;
				Color c = mTrans.color;
				c.a = Mathf.Lerp(c.a, 0, lerpTime);
				mTrans.color = c;
			}
		}else if(mGameScoreState == eGameScoreState.eGameScoreState_AddHp){
			float showTime = mDurTime - mFadeTime;
			if(mRunningTime < showTime){
				float lerpTime = mRunningTime / showTime;
				Vector3 srcScale = mTrans.transform.localScale;
				// Grows in place toward 1.4 times the base scale.
				mTrans.transform.localScale = Vector3.Lerp(srcScale, mSrcLocalScale * 1.4f, lerpTime);
			}else{
				float lerpTime = (mRunningTime - showTime) / mFadeTime;
				Color c = mTrans.color;
				c.a = Mathf.Lerp(c.a, 0, lerpTime);
				mTrans.color = c;
			}
		}
	}

	void Update () {
		mRunningTime += Time.deltaTime;
		if(mRunningTime >= mDurTime){
			CloseGameScoreTrans();
			return;
		}
		UpdateGameScore();
	}
}
