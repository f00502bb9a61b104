/*
 * Shows the boss-fight HUD: a boss health bar that follows the boss on screen, a kill-target
 * counter, and run time and distance readouts. UpdateBossBlood reads current and total health from
 * BossManager and spreads it across two fill sprites. ResetBlood hides the success marker before
 * refreshing. Update moves the bar and refreshes the readouts every frame.
 */
using UnityEngine;
public class BossGamingUI : MonoBehaviour
{
	
	#region Gaming State
	
	[SerializeField]
	private GameObject mBloodObj;
	
	[SerializeField]
	private UISprite mTopSprite;
	
	[SerializeField]
	private UISprite mMiddleSprite;
	
	[SerializeField]
	private UISprite mSuccessSpt;
	
	[SerializeField]
	private UILabel mTargetLabel;
	
	[SerializeField]
	private UILabel mTimeValue;
	
	[SerializeField]
	private UILabel mDistanceValue;
	
	[SerializeField]
	private UILabel mBloodValue;
	
	[SerializeField]
	private GameObject mTopRightObj;
	
	[SerializeField]
	private GameObject mTopLeftObj;
	
	public void SetTopActive( bool active )
	{
		NGUITools.SetActive(mTopRightObj,active);
		NGUITools.SetActive(mTopLeftObj,active);
	}
	

	public void ResetBlood()
	{
		NGUITools.SetActive(mSuccessSpt.gameObject,false);
		mTargetLabel.text = "0/1";
		UpdateBossBlood();
	}
	
	public void UpdateBossBlood()
	{
		int cur = BossManager.Instance.GetBossCurrentBlood();
		int total = BossManager.Instance.GetBossTotalBlood();
		mBloodValue.text = cur + "/" + total;
		
		float barValue = Mathf.Clamp(cur*1f/total,0.0f,1.0f);
		// The upper half of health drives mTopSprite and the lower half drives mMiddleSprite. With
		// total 100 and cur 75, the middle bar is full and the top is (75-50)/50 = 0.5. With cur
		// 30, the top is empty and the middle is 60/100 = 0.6.
		if ( cur > total/2 )
		{
			mMiddleSprite.fillAmount = 1;
			mTopSprite.fillAmount = (cur - total/2.0f)/(total/2.0f);
		}
		else
		{
			mTopSprite.fillAmount = 0;
			mMiddleSprite.fillAmount = cur*2/(total + 0.0f);
		}
		
		// The target counts as met only once the middle bar is empty, which happens when current
		// health is zero or below.
		if (mMiddleSprite.fillAmount > 0 )
		{
			NGUITools.SetActive(mSuccessSpt.gameObject,false);
			mTargetLabel.text = "0/1";
		}
		else
		{
			NGUITools.SetActive(mSuccessSpt.gameObject,true);
			mTargetLabel.text = "1/1";
		}
	}
	
	void Update()
	{
		// Hp ui Folow Boss
		Camera cameraBoss = GameCamera.SharedInstance.GetComponent<Camera>();
		// The boss position goes from world to viewport through the game camera, then back to
		// world through the UI camera, so the bar sits over the boss on the UI layer. The depth is
		// dropped before the second conversion.
		Vector3 viewPos = cameraBoss.WorldToViewportPoint(BossManager.Instance.GetBossPosition());
		viewPos.z = 0;
		Camera camera = UICamera.currentCamera;
		Vector3 worldPos = camera.ViewportToWorldPoint(viewPos);
		mBloodObj.transform.position = worldPos;
		// This offset is added after the world position is set and works in the parent's local
		// space, shifting the bar left and up from the boss.
		mBloodObj.transform.localPosition += new UnityEngine.Vector3(-70,110,0);
		
		mTimeValue.text = string.Empty + Mathf.FloorToInt(GameController.SharedInstance.mBossPlayTime);
		mDistanceValue.text = string.Empty + Mathf.FloorToInt(GameController.SharedInstance.DistanceTraveled);
	}
	
	#endregion
	
}
