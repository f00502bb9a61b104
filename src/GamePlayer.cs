/*
 * Drives the player's special movement: long bounces launched from bulls, a two-floor jump state
 * machine, and buff timers. A bull contact runs doJumpFromBull, which derives flight distance and
 * jump velocity from the bull spacing, clears any running bounce, awards score, sets the camera
 * and starts PlayerLongBounce. For the second floor, JumpToSecondFloor moves the state from
 * IN_FIRST_GROUND to TO_SECOND_GROUND. UpdateSecondFloor promotes it to IN_SECOND_GROUND once the
 * player is SECOND_FLOOR_Y above the track, and FallToFirstFloor or ResetSecondFloor bring it back
 * down. While on the second floor, GetGeneratedPath raises the track path.
 */
using System.Collections.Generic;
using UnityEngine;
public partial class GamePlayer : MonoBehaviour
{
	private enum GROUND_STATE
	{
		IN_FIRST_GROUND,
		TO_SECOND_GROUND,
		IN_SECOND_GROUND
	}
	public enum eWeaponType
	{
		eWeaponType_Nor,
		eWeaponType_One,
		eWeaponType_Doubel
	}
	/// <summary>
	/// The int value of each member indexes AnimTypeMap, as TriggerQTEEndPos does, so inserting a
	/// member shifts every later index; kAnimTypeTotal stays last and equals the number of members
	/// before it.
	/// </summary>
	public enum AnimType
	{
		kRun,
		kRunAttack,
		kJump,
		kJumpAttack,
		kSlide,
		kSlideAttack,
		kSlideIdle,
		kZiplineEnter,
		kZiplineIdle,
		kZiplineExit,
		kMinecartEnter,
		kMinecartIdle,
		kMinecartExit,
		kMinecartDuck,
		kStumble,
		kDeathSplat,
		kDeathFall,
		kDeathWaterfall,
		kDeathMineDuck,
		kIdolIdle,
		kJump2,
		kSlipperyRope,
		kMyIdle,
		kMyRun,
		kMyJump,
		kMySlide,
		kMyCrash,
		kMyRunWinEnd,
		kMyRunShiatsu,
		kMyRunLoseEnd,
		kMyStumble,
		kMyLeftJump,
		kMyRightJump,
		kMyDeathTearCard,
		kMyDeathDrag,
		kMyDeathPullUp,
		kMyBearUp,
		kMyBearDown,
		kMyIdle01,
		kMyOpenClimb,
		kMyOpenJumpRum,
		kMyOpenLeft,
		kMyOpenRight,
		kMyOpenUp,
		kMyTwistNPC,
		kMyTwistPlayer,
		kMyTearDown,
		KMyLunge,
		KMyDown,
		kMyFlaunt,
		kMyProvoke,
		kMyPvP_VS,
		kMyRunWindUp,
		kMyFlyGround,
		kMyGrabEmpty,
		kMyJump_Fly01,
		kMyJump_Fly02,
		kMyJump_Fly03,
		kMyJumpCrash,
		kMyJumpCrashOnGroundRoll,
		kMyFailDown,
		kMyFailFight,
		kMyPushRun,
		kAnimTypeTotal
	}
	/// <summary>
	/// Finds where the wind-up animation leaves the character: it poses the model on the clip's
	/// last frame and reads the Bip01 bone's world position, with y flattened to 0.
	/// </summary>
	public Vector3 TriggerQTEEndPos()
	{
		Transform characterModelCacheTransform = this.CharacterModelCacheTransform;
		string clipName = this.AnimTypeMap[(int)GamePlayer.AnimType.kMyRunWindUp];
		this.AnimateObject.Play(clipName);
		AnimationState animationState = this.AnimateObject[clipName];
		// Setting time to the clip length and then sampling applies the final-frame pose at once,
		// so the bone position read below is the end pose rather than the current frame's.
		animationState.time = animationState.length;
		this.AnimateObject.Sample();
		this.AnimateObject.Stop();
		Transform transObj = AssetMgr.Instance.GetTransObj("Bip01", characterModelCacheTransform, true);
		Vector3 position = transObj.position;
		position.y = 0f;
		return position;
	}
	private void BullJumpAward()
	{
		// The same 500 is shown in the tip, recorded for score verification and added to the
		// score.
		this.JumpFromBullCount++;
		GainAttributeTipMgr.Instance.GainAttributeTip(eGainType.eGainType_Score, 500, true);
		ScoreVerify.Instance.AddVeriftData(eVerifyEnum.eVerifyEnum_OtherScore, 500);
		this.AddScore(500);
	}
	private void doJumpFromBull(BullObstacle bull, Collider other)
	{
		// Guide progress advances only while the bull guide is unfinished and the bull moves the
		// same way as the player.
		if (!GameProfile.SharedInstance.IsGuideBullComplete && bull.moveType == eMoveForPlayer.eMoveForPlayer_Same)
		{
			BullMgr.s_CurGuide_Count++;
			BullMgr.GuideNextBull(bull);
		}
		bull.GuideEffectToggle(false);
		BullGroup bullGroup = BullMgr.GetBullGroup(bull.transform);
		// A bull outside any group falls back to a spacing of 5.
		float spacing = 5f;
		if (bullGroup != null)
		{
			spacing = bullGroup.distanceBetweenBulls;
		}
		this.SpawnEffectAtPosition(PlayerParticleEffect.JumpBullt, other.transform.position, 0.5f, true);
		float keptShare = 0.5f;
		// Bands: spacing in (0, 8] keeps 1% as flight, (8, 10) keeps 20%, and anything else,
		// including zero, negative, or 10 and above, keeps 30%.
		if (spacing > 0f && spacing <= 8f)
		{
			keptShare = 0.01f;
		}
		else if (spacing > 8f && spacing < 10f)
		{
			keptShare = 0.2f;
		}
		else
		{
			keptShare = 0.3f;
		}
		// Example: spacing 5 keeps 0.05, velocityY (5-0.05)/2/10 = 0.2475 and a flight
		// distance of 0.1. Spacing 12 keeps 3.6, velocityY 0.42 and a flight distance of 7.2.
		float flyDistance = spacing * keptShare;
		float velocityY = (spacing - flyDistance) / 2f / 10f;
		flyDistance = flyDistance / 10f * 20f;
		// Taking the absolute value makes the launch velocity positive whatever sign PlayerGravity
		// has.
		float jumpVelocity = Mathf.Abs(velocityY * this.PlayerGravity);
		// This must run before PlayerLongBounce, which returns early while IsLongBounce is set. It
		// must also run before CameraAnim, because it calls BullMgr.ResetCamera when the previous
		// bounce came from a bull.
		this.ResetLongBounceData();
		this.BullJumpAward();
		// Camera bands: [5, 10) gives (8, 1), [10, 15) gives (10, 2), and spacing below 5 or at 15
		// and above gives (12, 2.5).
		if (spacing >= 5f && spacing < 10f)
		{
			BullMgr.CameraAnim(8f, 1f);
		}
		else if (spacing >= 10f && spacing < 15f)
		{
			BullMgr.CameraAnim(10f, 2f);
		}
		else
		{
			BullMgr.CameraAnim(12f, 2.5f);
		}
		this.IsJumpFromBull = true;
		this.PlayerLongBounce(flyDistance, jumpVelocity);
	}
	/// <summary>
	/// Starts a long bounce unless one is already running or mIsBearWoman is set; it stores the
	/// flight distance and jump velocity on the player and marks it as jumping and long-bouncing.
	/// </summary>
	public void PlayerLongBounce(float flyDistanceTraveled = 100f, float jumpVelocity = 0f)
	{
		if (this.IsLongBounce || this.mIsBearWoman)
		{
			return;
		}
		if (this.IsSliding)
		{
			this.StopSliding();
		}
		this.FlyDistanceTraveled = flyDistanceTraveled;
		if (jumpVelocity != 0f)
		{
			this.CurrentJumpVelocity = jumpVelocity;
		}
		else
		{
			// Clamp(1, 14, 14) returns 14, so a zero jumpVelocity launches at 14.
			this.CurrentJumpVelocity = Mathf.Clamp(1f, 14f, 14f);
		}
		this.JumpAfterDelay = false;
		this.IsJumping = true;
		this.IsSliding = false;
		this.IsLongBounce = true;
		if (AudioManager.SharedInstance != null)
		{
			AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.PlayerJump, false, 1f, 1f, false);
		}
		this.SpawnPlayerParticleEffect(PlayerParticleEffect.LongBounceRush, 0f, false);
		this.doPlayAnimation(GamePlayer.AnimType.kMyJump_Fly01, false, false, 0.1f);
		this.doPlayAnimation(GamePlayer.AnimType.kMyJump_Fly02, true, false, 0.1f);
	}
	public void ResetLongBounceData()
	{
		if (this.IsLongBounce)
		{
			this.IsLongBounce = false;
		}
		// Only a bull-launched bounce resets the camera; the rush effect is reset on every call.
		if (this.IsJumpFromBull)
		{
			this.IsJumpFromBull = false;
			BullMgr.ResetCamera();
		}
		this.ResetEffect(PlayerParticleEffect.LongBounceRush);
	}
	/// <summary>
	/// Stores a buff duration on the shared instance's list, not this player's. It updates the
	/// first entry with the same functionType or appends a new one, then returns the stored value,
	/// which always equals time.
	/// </summary>
	public float PropTimeliness(ePropFuctionType funcType, float time)
	{
		List<PlayerBuffData> list = SharedInstance.mPlayerBuffDataList;
		PlayerBuffData playerBuffData = list.Find((PlayerBuffData data) => data.functionType == funcType);
		if (playerBuffData != null)
		{
			playerBuffData.fTimeliness = time;
		}
		else
		{
			playerBuffData = new PlayerBuffData();
			playerBuffData.functionType = funcType;
			playerBuffData.fTimeliness = time;
			list.Add(playerBuffData);
		}
		return playerBuffData.fTimeliness;
	}
	private void ResetSecondFloor()
	{
		// Returns to the first floor with no y offset and no pending drop.
		this.mGroundState = GamePlayer.GROUND_STATE.IN_FIRST_GROUND;
		this.mFixedPositionYBySecondFloor = 0f;
		this.mDrop = false;
	}
	private List<Vector3> GetGeneratedPath()
	{
		List<Vector3> path = null;
		if (this.OnTrackPiece.UseAlternatePath)
		{
			path = this.OnTrackPiece.Alternate_GeneratedPath;
		}
		else
		{
			path = this.OnTrackPiece.GeneratedPath;
		}
		// On the second floor a new raised copy is returned, leaving the track piece's list
		// unchanged; with SECOND_FLOOR_Y at 7, a point (0, 0, 10) becomes (0, 7, 10). A null path
		// is returned as is.
		if (path != null && this.mGroundState == GamePlayer.GROUND_STATE.IN_SECOND_GROUND)
		{
			List<Vector3> raisedPath = new List<Vector3>();
			foreach (Vector3 point in path)
			{
				Vector3 raisedPoint = point;
				raisedPoint.y += GlobalConfig.SECOND_FLOOR_Y;
				raisedPath.Add(raisedPoint);
			}
			return raisedPath;
		}
		return path;
	}
	public bool JumpToSecondFloor()
	{
		// The jump is refused while already jumping, when not on the first floor, or in any
		// stumble, crash, down, fall, wire-hang or mine-cart state.
		if (this.IsJumping)
		{
			return false;
		}
		if (this.mGroundState != GamePlayer.GROUND_STATE.IN_FIRST_GROUND)
		{
			return false;
		}
		if (this.IsStumbling || this.mIsCrash || this.mIsDown || this.IsFalling || this.IsHangingFromWire || this.IsOnMineCart)
		{
			return false;
		}
		if (this.IsSliding)
		{
			this.RecoverPlayingParticleFXLocalPosition();
		}
		this.IsJumpingUpPhase = true;
		if (AudioManager.SharedInstance != null)
		{
			AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.PlayerJump, false, 1f, 1f, false);
		}
		// Velocity 21, against the long bounce default of 14.
		this.CurrentJumpVelocity = GlobalConfig.JUMP_SECOND_FLOOR_VELOCITY;
		this.JumpAfterDelay = false;
		this.IsJumping = true;
		this.IsSliding = false;
		this.doPlayAnimation(GamePlayer.AnimType.kMyJump, false, false, 0.1f);
		// On zipline pieces, segments 3 to 5 inclusive also start the zipline hang.
		if (this.OnTrackPiece.IsAZipLine && this.currentSegment >= 3 && this.currentSegment <= 5)
		{
			this.IsOverGround = true;
			this.onStartZipLineHang(this.OnTrackPiece, this.currentSegment);
		}
		// The state stays TO_SECOND_GROUND until UpdateSecondFloor sees the player high enough.
		this.mGroundState = GamePlayer.GROUND_STATE.TO_SECOND_GROUND;
		this.CameraFllowMe(true);
		return true;
	}
	private void UpdateSecondFloor()
	{
		if (this.mGroundState == GamePlayer.GROUND_STATE.TO_SECOND_GROUND && base.transform.position.y >= this.currentPosition.y + GlobalConfig.SECOND_FLOOR_Y)
		{
			this.mGroundState = GamePlayer.GROUND_STATE.IN_SECOND_GROUND;
			this.mFixedPositionYBySecondFloor = -GlobalConfig.SECOND_FLOOR_Y;
		}
		// Being within 1e-6 of the track height while not jumping counts as landed.
		if (!this.IsJumping && Mathf.Abs(base.transform.position.y - this.currentPosition.y) <= 1E-06f)
		{
			this.CameraFllowMe(false);
		}
		Vector3 vector = base.transform.position - GameCamera.SharedInstance.transform.position;
	}
	private void CameraFllowMe(bool bIsFllow)
	{
	}
	private void FallToFirstFloor()
	{
		// Acts only from the second floor: it sets the +7 offset and marks the player as jumping
		// and falling so it drops back down.
		if (this.mGroundState == GamePlayer.GROUND_STATE.IN_SECOND_GROUND)
		{
			this.CameraFllowMe(true);
			this.mGroundState = GamePlayer.GROUND_STATE.IN_FIRST_GROUND;
			this.mFixedPositionYBySecondFloor = GlobalConfig.SECOND_FLOOR_Y;
			this.IsJumping = true;
			this.IsFalling = true;
		}
	}
}
