using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// The other half of the runner: its shared instance, the run's tallies and the state flags the
/// moves read, and the run itself: it runs along -z on the track laid by PreLoadTrackBuilder,
/// speeding up to GameProfile.GetMaxSpeed, changes lanes (TrackPiece.LaneWidth apart), jumps and
/// slides on the player's swipes, takes the props' effects, and is hurt or killed by obstacles.
/// Nothing is drawn: effects and animations only play where a model is set.
/// </summary>
public partial class GamePlayer : MonoBehaviour
{
	public static GamePlayer SharedInstance;

	public bool mIsPVP;
	public GameType mCurrentGameType;
	public int mCharacterRelayIndex;
	public bool mIsMoveStartPiece;
	public bool IsAllowSpawnPlayerParticleEffect = true;

	public int Score;
	public float ExtraScore;
	public int mScorAddition;
	public int ComboCount;
	public int MaxComboCount;
	public int tempCoinCount;
	public int CoinCountTotal;
	public int GemCountTotal;
	public int RDropCount;
	public int EndlessRCount;
	public int LevelRCount;
	public int QuizRightAnswerCount;
	public int TearDownCount;
	public int JumpFromBullCount;
	public int nResurgenceTimes;

	public int PlayerCurrentBlood;
	public int mPlayerMaxBlood;

	public bool IsDead;
	public bool PlayerFinalSprinting;
	public bool HasBoost;
	public bool HasInvincibility;
	public bool HasShield;
	public bool IsBulletproof;
	private bool mHasVacuum;
	private bool mHasSuperShoe;

	/// <summary>
	/// Run speeds (units a second): a run starts at g_StartSpeed and gains g_Acceleration a
	/// second up to the max speed.
	/// </summary>
	private const float g_StartSpeed = 12f;
	private const float g_Acceleration = 0.5f;
	private const float g_LaneChangeSpeed = 12f;
	private const float g_JumpVelocity = 11f;
	private const float g_SuperShoeJumpVelocity = 14f;
	private const float g_Gravity = -31.5f;
	private const float g_SlideTime = 0.8f;
	private const float g_CrashInvincibleTime = 1.5f;
	private const float g_ReviveInvincibleTime = 3f;
	/// <summary>
	/// Seconds without a coin that end a combo.
	/// </summary>
	private const float g_ComboTime = 2f;
	/// <summary>
	/// The stocked potion that revives for free.
	/// </summary>
	private const int g_FreeReviveItemID = 7001;
	/// <summary>
	/// Score for every whole unit run.
	/// </summary>
	public const int DistanceScore = 1;

	private float mRunSpeed;
	private float mSlideTime;
	private float mInvincibleTime;
	private float mComboTime;
	private float mVacuumTime;
	private float mSuperShoeTime;
	private float mBoostDistance;
	private float mBoostSpeed;
	private float mDistanceScore;
	private int mShieldCount;
	private int mStartBlood;

	public Dictionary<PrewarPropEffectType, bool> bPrewarPropsStates = new Dictionary<PrewarPropEffectType, bool>();
	public List<PlayerBuffData> mPlayerBuffDataList = new List<PlayerBuffData>();
	public List<PackageTrackTransData> mDropItems = new List<PackageTrackTransData>();

	public Camera ShadowCamera;
	public Transform CachedTransform;
	public Transform CharacterModelCacheTransform;
	public Animation AnimateObject;
	public string[] AnimTypeMap;

	public Vector3 PlayerVelocity;
	public Vector3 currentDirection;
	public Vector3 currentPosition;
	public int currentSegment;
	public TrackPiece OnTrackPiece;
	public float PlayerGravity;
	public float CurrentJumpVelocity;
	public float FlyDistanceTraveled;

	public bool IsJumping;
	public bool IsJumpingUpPhase;
	public bool JumpAfterDelay;
	public bool IsSliding;
	public bool IsFalling;
	public bool IsStumbling;
	public bool IsHangingFromWire;
	public bool IsOnMineCart;
	public bool IsOverGround;
	public bool IsLongBounce;
	public bool IsJumpFromBull;
	public bool mIsCrash;
	public bool mIsDown;
	public bool mIsBearWoman;
	public bool mDrop;
	private GamePlayer.GROUND_STATE mGroundState;
	private float mFixedPositionYBySecondFloor;

	public float PlayerMagnitude
	{
		get
		{
			return this.PlayerVelocity.magnitude;
		}
	}

	public Vector3 positionForCoinCollection
	{
		get
		{
			return this.CachedTransform.position;
		}
	}

	private void Awake()
	{
		GamePlayer.SharedInstance = this;
		this.CachedTransform = base.transform;
		this.AnimTypeMap = new string[(int)GamePlayer.AnimType.kAnimTypeTotal];
		for (int i = 0; i < this.AnimTypeMap.Length; i++)
		{
			this.AnimTypeMap[i] = StringAnimation.sharedInstance.GetAnimationName((GamePlayer.AnimType)i, GamePlayer.eWeaponType.eWeaponType_One);
		}
	}

	public string GetAnimNameByType(GamePlayer.AnimType type)
	{
		return this.AnimTypeMap[(int)type];
	}

	public void AddScore(int score)
	{
		this.Score += score;
		IngameUIMgr.Instance.SetScore(this.Score);
	}

	public void AddCoinsToScore(int count)
	{
		this.CoinCountTotal += count;
		IngameUIMgr.Instance.SetCoin(this.CoinCountTotal);
	}

	public void AddGemsToScore(int count)
	{
		this.GemCountTotal += count;
	}

	/// <summary>
	/// Each coin of a combo adds the combo count to its extra score, paid when the combo ends.
	/// </summary>
	public void AddComboCount(int count)
	{
		this.ComboCount += count;
		this.ExtraScore += this.ComboCount;
		this.mComboTime = 0f;
		if (this.ComboCount > this.MaxComboCount)
		{
			this.MaxComboCount = this.ComboCount;
		}
		IngameUIMgr.Instance.UpdateComboMainUI();
	}

	/// <summary>
	/// Health never goes above mPlayerMaxBlood.
	/// </summary>
	public void AddPlayerCurrentBlood(int blood)
	{
		this.PlayerCurrentBlood += blood;
		if (this.PlayerCurrentBlood > this.mPlayerMaxBlood)
		{
			this.PlayerCurrentBlood = this.mPlayerMaxBlood;
		}
		IngameUIMgr.Instance.UpdataPlayerBlood();
	}

	public bool HasBonusEffect(BonusItemType type)
	{
		switch (type)
		{
		case BonusItemType.Vacuum:
			return this.mHasVacuum;
		case BonusItemType.Boost:
			return this.HasBoost;
		case BonusItemType.Shield:
			return this.HasShield;
		case BonusItemType.Bulletproof:
			return this.IsBulletproof;
		case BonusItemType.Shoe:
			return this.mHasSuperShoe;
		}
		return false;
	}

	public bool IsOnAZipline()
	{
		return this.IsHangingFromWire;
	}

	/// <summary>
	/// Starts a run for the active character: tallies cleared, health from the character (100 a
	/// heart), the player back at the start of the middle lane.
	/// </summary>
	public void StartRun()
	{
		this.Score = 0;
		this.ExtraScore = 0f;
		this.mScorAddition = 0;
		this.ComboCount = 1;
		this.MaxComboCount = 1;
		this.tempCoinCount = 0;
		this.CoinCountTotal = 0;
		this.GemCountTotal = 0;
		this.RDropCount = 0;
		this.EndlessRCount = 0;
		this.LevelRCount = 0;
		this.QuizRightAnswerCount = 0;
		this.TearDownCount = 0;
		this.JumpFromBullCount = 0;
		this.nResurgenceTimes = 0;
		this.IsDead = false;
		this.mIsMoveStartPiece = false;
		this.PlayerFinalSprinting = false;
		this.HasBoost = false;
		this.HasInvincibility = false;
		this.HasShield = false;
		this.IsBulletproof = false;
		this.mHasVacuum = false;
		this.mHasSuperShoe = false;
		this.IsJumping = false;
		this.IsSliding = false;
		this.IsFalling = false;
		this.IsLongBounce = false;
		this.IsJumpFromBull = false;
		this.mIsCrash = false;
		this.mIsDown = false;
		this.mDistanceScore = 0f;
		this.mInvincibleTime = 0f;
		this.mComboTime = 0f;
		this.mPlayerBuffDataList.Clear();
		this.mDropItems.Clear();
		// The prewar props held for this mode (seat 3 serves every mode) give their effects to
		// the run; the result screen reads them for its bonuses.
		this.bPrewarPropsStates.Clear();
		int seat = (int)(GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss ? PrewarProps_State.PrewarProps_State_Boss : PrewarProps_State.PrewarProps_State_EndLess);
		foreach (PrewarPropsData data in GameProfile.SharedInstance.Player.mPrewarPropsDataMgr.PrewarPropsListData)
		{
			if (data.configData.mShowSeat == 3 || data.configData.mShowSeat == seat)
			{
				this.bPrewarPropsStates[data.ePrewarPropEffectType] = true;
			}
		}
		this.ResetSecondFloor();
		CharacterStats character = GameProfile.SharedInstance.GetActiveCharacter();
		this.mStartBlood = character.initHp * 100;
		this.mPlayerMaxBlood = character.maxhp * 100;
		this.PlayerCurrentBlood = this.mStartBlood;
		this.PlayerGravity = g_Gravity;
		this.mRunSpeed = g_StartSpeed;
		this.currentDirection = -Vector3.forward;
		this.CachedTransform.forward = this.currentDirection;
		this.PlayerVelocity = this.currentDirection * this.mRunSpeed;
		this.CachedTransform.position = Vector3.zero;
		this.currentPosition = Vector3.zero;
		this.OnTrackPiece = PreLoadTrackBuilder.GetTrackPiece(0f);
		GameController.SharedInstance.CurrentPlayerAimLocation = GameModeSubwayRoad.Middle;
		IngameUIMgr.Instance.SetScore(0);
		IngameUIMgr.Instance.SetCoin(0);
		IngameUIMgr.Instance.UpdataPlayerBlood();
		this.doPlayAnimation(GamePlayer.AnimType.kMyRun, false, true, 0.1f);
	}

	private void Update()
	{
		GameController controller = GameController.SharedInstance;
		if (controller == null || !controller.IsGameStarted || controller.IsPaused || this.IsDead)
		{
			return;
		}
		float dt = Time.deltaTime;
		this.UpdateTimers(dt);
		this.mRunSpeed = Mathf.Min(this.mRunSpeed + g_Acceleration * dt, GameProfile.SharedInstance.GetMaxSpeed());
		float speed = this.HasBoost ? this.mBoostSpeed : this.mRunSpeed;
		Vector3 position = this.CachedTransform.position;
		position += this.currentDirection * (speed * dt);
		// Lanes go along the runner's right, which is -x while it faces -z.
		float laneX = ((int)controller.CurrentPlayerAimLocation - 1) * TrackPiece.LaneWidth * this.CachedTransform.right.x;
		position.x = Mathf.MoveTowards(position.x, laneX, g_LaneChangeSpeed * dt);

		TrackPiece lastPiece = this.OnTrackPiece;
		this.OnTrackPiece = PreLoadTrackBuilder.GetTrackPiece(-position.z);
		// A second floor belongs to its piece: on the next piece the player falls back down.
		if (this.OnTrackPiece != lastPiece)
		{
			this.FallToFirstFloor();
		}
		if (this.OnTrackPiece != null && this.OnTrackPiece.mPieceType != PieceType.Start)
		{
			this.mIsMoveStartPiece = true;
		}
		float groundY = 0f;
		List<Vector3> path = this.OnTrackPiece != null ? this.GetGeneratedPath() : null;
		if (path != null && path.Count > 0)
		{
			groundY = this.OnTrackPiece.transform.position.y + path[0].y;
		}
		this.currentPosition = new Vector3(laneX, groundY, position.z);
		if (this.IsJumping)
		{
			this.CurrentJumpVelocity += this.PlayerGravity * dt;
			position.y += this.CurrentJumpVelocity * dt;
			this.IsJumpingUpPhase = this.CurrentJumpVelocity > 0f;
			if (position.y <= groundY && this.CurrentJumpVelocity <= 0f)
			{
				position.y = groundY;
				this.mFixedPositionYBySecondFloor = 0f;
				this.IsJumping = false;
				this.IsFalling = false;
				this.IsJumpingUpPhase = false;
				if (this.IsLongBounce)
				{
					this.ResetLongBounceData();
				}
				this.doPlayAnimation(GamePlayer.AnimType.kMyRun, false, false, 0.1f);
			}
		}
		else
		{
			position.y = groundY;
		}
		this.CachedTransform.position = position;
		this.PlayerVelocity = this.currentDirection * speed;
		this.UpdateSecondFloor();

		float distance = speed * dt;
		controller.DistanceTraveled += distance;
		controller.AwardDistance += distance;
		if (this.HasBoost)
		{
			this.mBoostDistance -= distance;
			if (this.mBoostDistance <= 0f)
			{
				this.HasBoost = false;
				this.mInvincibleTime = Mathf.Max(this.mInvincibleTime, 1f);
			}
		}
		this.mDistanceScore += distance * DistanceScore;
		if (this.mDistanceScore >= 1f)
		{
			int score = (int)this.mDistanceScore;
			this.mDistanceScore -= score;
			this.AddScore(score);
		}
		PreLoadTrackBuilder.UpdateTrack(-position.z);
	}

	private void UpdateTimers(float dt)
	{
		if (this.mInvincibleTime > 0f)
		{
			this.mInvincibleTime -= dt;
		}
		this.HasInvincibility = this.mInvincibleTime > 0f;
		this.mIsCrash = this.mIsCrash && this.HasInvincibility;
		if (this.IsSliding)
		{
			this.mSlideTime -= dt;
			if (this.mSlideTime <= 0f)
			{
				this.StopSliding();
			}
		}
		if (this.mHasVacuum)
		{
			this.mVacuumTime -= dt;
			this.mHasVacuum = this.mVacuumTime > 0f;
		}
		if (this.mHasSuperShoe)
		{
			this.mSuperShoeTime -= dt;
			this.mHasSuperShoe = this.mSuperShoeTime > 0f;
		}
		for (int i = this.mPlayerBuffDataList.Count - 1; i >= 0; i--)
		{
			this.mPlayerBuffDataList[i].fTimeliness -= dt;
			if (this.mPlayerBuffDataList[i].fTimeliness <= 0f)
			{
				this.mPlayerBuffDataList.RemoveAt(i);
			}
		}
		if (this.ComboCount > 1)
		{
			this.mComboTime += dt;
			if (this.mComboTime >= g_ComboTime)
			{
				this.EndCombo();
			}
		}
	}

	/// <summary>
	/// dir -1 moves one lane left, 1 one lane right; nothing past the outer lanes.
	/// </summary>
	public void ChangeLane(int dir)
	{
		if (!this.CanMove())
		{
			return;
		}
		GameController controller = GameController.SharedInstance;
		int lane = Mathf.Clamp((int)controller.CurrentPlayerAimLocation + dir, (int)GameModeSubwayRoad.Left, (int)GameModeSubwayRoad.Right);
		if (lane != (int)controller.CurrentPlayerAimLocation)
		{
			controller.CurrentPlayerAimLocation = (GameModeSubwayRoad)lane;
			this.doPlayAnimation(dir < 0 ? GamePlayer.AnimType.kMyLeftJump : GamePlayer.AnimType.kMyRightJump, false, false, 0.1f);
		}
	}

	/// <summary>
	/// A jump from the ground; super shoes jump higher.
	/// </summary>
	public void Jump()
	{
		if (!this.CanMove() || this.IsJumping)
		{
			return;
		}
		if (this.IsSliding)
		{
			this.StopSliding();
		}
		this.CurrentJumpVelocity = this.mHasSuperShoe ? g_SuperShoeJumpVelocity : g_JumpVelocity;
		this.JumpAfterDelay = false;
		this.IsJumping = true;
		this.IsJumpingUpPhase = true;
		if (AudioManager.SharedInstance != null)
		{
			AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.PlayerJump, false, 1f, 1f, false);
		}
		this.doPlayAnimation(GamePlayer.AnimType.kMyJump, false, false, 0.1f);
	}

	/// <summary>
	/// A slide for g_SlideTime; in the air it first drops the player to the ground.
	/// </summary>
	public void Slide()
	{
		if (!this.CanMove())
		{
			return;
		}
		if (this.IsJumping)
		{
			this.CurrentJumpVelocity = Mathf.Min(this.CurrentJumpVelocity, -g_JumpVelocity * 1.5f);
			this.IsFalling = true;
		}
		this.IsSliding = true;
		this.mSlideTime = g_SlideTime;
		this.doPlayAnimation(GamePlayer.AnimType.kMySlide, false, false, 0.1f);
	}

	private bool CanMove()
	{
		GameController controller = GameController.SharedInstance;
		return controller.IsGameStarted && !controller.IsPaused && !this.IsDead && !this.IsLongBounce;
	}

	/// <summary>
	/// Ends the combo: its extra score goes to the score (counted for the score check) and the
	/// combo panel flies it there; the combo starts again from 1.
	/// </summary>
	public void EndCombo()
	{
		if (this.ComboCount > 1)
		{
			int extra = (int)this.ExtraScore;
			this.Score += extra;
			ScoreVerify.Instance.AddVeriftData(eVerifyEnum.eVerifyEnum_Combo, extra);
			IngameUIMgr.Instance.UpdateComboMainUI("Combo x" + this.ComboCount);
		}
		this.ComboCount = 1;
		this.tempCoinCount = 0;
		this.ExtraScore = 0f;
		this.mComboTime = 0f;
	}

	/// <summary>
	/// A bull reached: falling onto its back (onTop) bounces off it with its award; otherwise it
	/// hurts as a low obstacle does, unless boost, a moment untouchable or a shield take it.
	/// </summary>
	public void MeetBull(BullObstacle bull, bool onTop)
	{
		if (onTop && this.IsJumping && !this.IsJumpingUpPhase)
		{
			this.doJumpFromBull(bull, bull.GetComponent<Collider>());
		}
		else if (this.HasBoost || this.HasInvincibility)
		{
		}
		else if (this.HasShield)
		{
			this.HurtShield(1);
		}
		else
		{
			this.Crash(100, true);
		}
	}

	/// <summary>
	/// Top run speed as the boost modifies it: the boost speed while boosting.
	/// </summary>
	public float getModfiedMaxRunVelocity()
	{
		return this.HasBoost ? this.mBoostSpeed : GameProfile.SharedInstance.GetMaxSpeed();
	}

	/// <summary>
	/// Runs boostDistance at boostSpeed, untouchable, and shows the boost banner with the active
	/// character's face; rampTime is the ease in, which nothing draws.
	/// </summary>
	public void StartBoost(float boostDistance, float rampTime, float boostSpeed)
	{
		this.HasBoost = true;
		this.mBoostDistance = boostDistance;
		this.mBoostSpeed = boostSpeed;
		IngameUIMgr.Instance.mBoostUI.OpenBoostUI("Face" + GameProfile.SharedInstance.GetActiveCharacter().profileImageId);
		if (this.IsSliding)
		{
			this.StopSliding();
		}
	}

	public void StartVacuum(float duration)
	{
		this.mHasVacuum = true;
		this.mVacuumTime = duration;
	}

	/// <summary>
	/// The shield takes lifeCount hits.
	/// </summary>
	public void StartShield(int lifeCount)
	{
		this.HasShield = true;
		this.mShieldCount = lifeCount;
	}

	public void StartSuperShoe(float duration)
	{
		this.mHasSuperShoe = true;
		this.mSuperShoeTime = duration;
	}

	/// <summary>
	/// A star's score, counted for the score check.
	/// </summary>
	public void StartAddScroe(int score)
	{
		ScoreVerify.Instance.AddVeriftData(eVerifyEnum.eVerifyEnum_StarScore, score);
		this.AddScore(score);
	}

	/// <summary>
	/// The shield takes count hits; at none left it is gone, with a moment untouchable.
	/// </summary>
	public void HurtShield(int count)
	{
		this.mShieldCount -= count;
		if (this.mShieldCount <= 0)
		{
			this.mShieldCount = 0;
			this.HasShield = false;
			this.mInvincibleTime = g_CrashInvincibleTime;
			this.HasInvincibility = true;
		}
	}

	public void DamageBulletproof()
	{
		this.IsBulletproof = false;
	}

	/// <summary>
	/// A hit: damage off the health, the combo ends, the run slows and the player is untouchable
	/// for a moment; with no health left the player dies.
	/// </summary>
	public void Crash(int damage, bool bRunCrashed)
	{
		if (this.IsDead)
		{
			return;
		}
		this.PlayerCurrentBlood = Mathf.Max(0, this.PlayerCurrentBlood - damage);
		IngameUIMgr.Instance.UpdataPlayerBlood();
		this.EndCombo();
		if (this.PlayerCurrentBlood <= 0)
		{
			this.Kill(DeathTypes.Wheel, "Crash", true);
			return;
		}
		if (this.PlayerCurrentBlood <= 100)
		{
			IngameUIMgr.Instance.ShowBloodTipEffect();
		}
		this.mIsCrash = true;
		this.mInvincibleTime = g_CrashInvincibleTime;
		this.HasInvincibility = true;
		if (bRunCrashed)
		{
			this.mRunSpeed = Mathf.Max(g_StartSpeed, this.mRunSpeed * 0.8f);
		}
		this.doPlayAnimation(GamePlayer.AnimType.kMyCrash, false, true, 0.1f);
	}

	/// <summary>
	/// The player dies; a second later the revive screen opens (3 revives a run outside PK), or
	/// the run ends.
	/// </summary>
	public void Kill(DeathTypes deathType, string killerName, bool bShowEffect)
	{
		if (this.IsDead)
		{
			return;
		}
		Debug.Log("player killed by " + killerName);
		this.IsDead = true;
		this.IsJumping = false;
		this.IsSliding = false;
		this.HasBoost = false;
		this.PlayerVelocity = Vector3.zero;
		this.EndCombo();
		this.doPlayAnimation(GamePlayer.AnimType.kMyFailDown, false, true, 0.1f);
		this.Invoke("OnDeathEnd", 1f);
	}

	/// <summary>
	/// The stocked potion (item g_FreeReviveItemID) revives for free, before the paid revive.
	/// </summary>
	private void OnDeathEnd()
	{
		if (!this.mIsPVP && GameProfile.SharedInstance.Player.SubItem(g_FreeReviveItemID, 1, string.Empty))
		{
			GameProfile.SharedInstance.Serialize();
			IngameUIMgr.Instance.ControlCollider(false);
			WndResurrectUIMgr.Instance.OpenFreeResurrectUI();
		}
		else if (!this.mIsPVP && this.nResurgenceTimes < 3)
		{
			IngameUIMgr.Instance.ControlCollider(false);
			WndResurrectUIMgr.Instance.OpenWndResurrectUI();
		}
		else
		{
			this.FightFail();
		}
	}

	/// <summary>
	/// Back to the run with half the health (at least) and a moment untouchable.
	/// </summary>
	public void ResurrectPlayer()
	{
		this.IsDead = false;
		this.PlayerCurrentBlood = Mathf.Max(this.PlayerCurrentBlood, this.mPlayerMaxBlood / 2);
		this.mInvincibleTime = g_ReviveInvincibleTime;
		this.HasInvincibility = true;
		this.mRunSpeed = g_StartSpeed;
		IngameUIMgr.Instance.UpdataPlayerBlood();
		IngameUIMgr.Instance.CloseBloodTipEffect();
		this.doPlayAnimation(GamePlayer.AnimType.kMyRun, false, true, 0.1f);
	}

	public void FullBloodResurrect()
	{
		this.ResurrectPlayer();
		this.PlayerCurrentBlood = this.mPlayerMaxBlood;
		IngameUIMgr.Instance.UpdataPlayerBlood();
	}

	/// <summary>
	/// A revive: the run goes on.
	/// </summary>
	public void FightSuccess()
	{
		this.ResurrectPlayer();
	}

	/// <summary>
	/// The run is over: the HUD closes and the mode's result opens.
	/// </summary>
	public void FightFail()
	{
		GameController.SharedInstance.IsGameStarted = false;
		IngameUIMgr.Instance.CloseIngameMainUI();
		if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless)
		{
			LevelResultUIMgr.Instance.OpenResultUI();
		}
		else if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Fuben)
		{
			GameLevelMgr.SharedInstance.mLevelState = eGameLeveState.eGameLeveState_LoseCoordinateEnd;
			LevelResultUIMgr.Instance.OpenLevelLoseUI(GameLevelMgr.SharedInstance.LevelToPlay);
		}
		else if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss)
		{
			// The boss stays alive: the fight is lost.
			BossNetWork.Instance.BossEndFinish(0);
			BossManager.Instance.Reset();
			BossResultUIMgr.Instance.OpenBossLoseUI();
		}
	}

	/// <summary>
	/// Character relays are not used in a run here, so there is no list to reset.
	/// </summary>
	public void resetRelayIndexList()
	{
		this.mCharacterRelayIndex = 0;
	}

	/// <summary>
	/// Drops a pickup near the player (the revive drop config).
	/// </summary>
	public void ShakePhoneEnemyDropItem(int frequency)
	{
		EnemyDropPropItem drop = base.GetComponent<EnemyDropPropItem>();
		if (drop != null)
		{
			drop.DropPropItem(frequency);
		}
	}

	/// <summary>
	/// Name tags come as prizes (PlayerStats.CommonAddAwardItem); a run here wins none, so there
	/// are none to add.
	/// </summary>
	public void AddNameBrandNum()
	{
	}

	/// <summary>
	/// The game holds no activity or day task tables, so a run has no progress to record there;
	/// its records go to the achievements (PlayerStats.UpdateRunResult).
	/// </summary>
	public void UpdataGameActiveData()
	{
	}

	public void UpdataDayTaskData()
	{
	}

	/// <summary>
	/// Keeps the highest game type the player has run.
	/// </summary>
	public void UpdataGameType()
	{
		PlayerStats player = GameProfile.SharedInstance.Player;
		if (this.mCurrentGameType > player.nHighestGameType)
		{
			player.nHighestGameType = this.mCurrentGameType;
		}
	}

	/// <summary>
	/// Plays the clip of type on the model; without a model nothing plays.
	/// </summary>
	public void doPlayAnimation(GamePlayer.AnimType type, bool isQueue, bool isForce, float fadeLength)
	{
		if (this.AnimateObject == null)
		{
			return;
		}
		string name = this.AnimTypeMap[(int)type];
		if (isQueue)
		{
			this.AnimateObject.PlayQueued(name, QueueMode.CompleteOthers);
		}
		else
		{
			this.AnimateObject.CrossFade(name, fadeLength);
		}
	}

	/// <summary>
	/// Effects are not drawn; the player's effects are art only.
	/// </summary>
	public void SpawnPlayerParticleEffect(PlayerParticleEffect effect, float duration, bool follow = false)
	{
	}

	public void SpawnEffectAtPosition(PlayerParticleEffect effect, Vector3 position, float duration, bool follow)
	{
	}

	public void ResetEffect(PlayerParticleEffect effect)
	{
	}

	private void RecoverPlayingParticleFXLocalPosition()
	{
	}

	public void StopSliding()
	{
		this.IsSliding = false;
		this.mSlideTime = 0f;
	}

	/// <summary>
	/// Track pieces here hold no zip lines, so a hang never starts.
	/// </summary>
	private void onStartZipLineHang(TrackPiece trackPiece, int segmentIndex)
	{
		this.IsHangingFromWire = false;
	}
}
