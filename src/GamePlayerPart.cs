using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// The other half of the runner: its shared instance, the run's tallies and the state flags the
/// moves read. The run itself (moving along the track, effects, deaths) is not written yet.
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

	public void AddComboCount(int count)
	{
		this.ComboCount += count;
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

	public float getModfiedMaxRunVelocity()
	{
		throw new System.NotImplementedException();
	}

	public void StartBoost(float boostDistance, float rampTime, float boostSpeed)
	{
		throw new System.NotImplementedException();
	}

	public void StartVacuum(float duration)
	{
		throw new System.NotImplementedException();
	}

	public void StartShield(int lifeCount)
	{
		throw new System.NotImplementedException();
	}

	public void StartSuperShoe(float duration)
	{
		throw new System.NotImplementedException();
	}

	public void StartAddScroe(int score)
	{
		throw new System.NotImplementedException();
	}

	public void HurtShield(int count)
	{
		throw new System.NotImplementedException();
	}

	public void DamageBulletproof()
	{
		throw new System.NotImplementedException();
	}

	public void Crash(int damage, bool bRunCrashed)
	{
		throw new System.NotImplementedException();
	}

	public void Kill(DeathTypes deathType, string killerName, bool bShowEffect)
	{
		throw new System.NotImplementedException();
	}

	public void ResurrectPlayer()
	{
		throw new System.NotImplementedException();
	}

	public void FullBloodResurrect()
	{
		throw new System.NotImplementedException();
	}

	public void FightSuccess()
	{
		throw new System.NotImplementedException();
	}

	public void FightFail()
	{
		throw new System.NotImplementedException();
	}

	public void resetRelayIndexList()
	{
		throw new System.NotImplementedException();
	}

	public void ShakePhoneEnemyDropItem(int frequency)
	{
		throw new System.NotImplementedException();
	}

	public void AddNameBrandNum()
	{
		throw new System.NotImplementedException();
	}

	public void UpdataGameActiveData()
	{
		throw new System.NotImplementedException();
	}

	public void UpdataDayTaskData()
	{
		throw new System.NotImplementedException();
	}

	public void UpdataGameType()
	{
		throw new System.NotImplementedException();
	}

	public void doPlayAnimation(GamePlayer.AnimType type, bool isQueue, bool isForce, float fadeLength)
	{
		throw new System.NotImplementedException();
	}

	public void SpawnPlayerParticleEffect(PlayerParticleEffect effect, float duration, bool follow = false)
	{
		throw new System.NotImplementedException();
	}

	public void SpawnEffectAtPosition(PlayerParticleEffect effect, Vector3 position, float duration, bool follow)
	{
		throw new System.NotImplementedException();
	}

	public void ResetEffect(PlayerParticleEffect effect)
	{
		throw new System.NotImplementedException();
	}

	private void RecoverPlayingParticleFXLocalPosition()
	{
		throw new System.NotImplementedException();
	}

	public void StopSliding()
	{
		throw new System.NotImplementedException();
	}

	private void onStartZipLineHang(TrackPiece trackPiece, int segmentIndex)
	{
		throw new System.NotImplementedException();
	}
}
