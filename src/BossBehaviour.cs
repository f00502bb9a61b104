/*
 * Drives a boss that runs ahead of the player, throws skills and drops props onto the lanes, and
 * takes damage until it dies. StartGame gets its config from BossNetWork and plays a six-second
 * run-in first, while StartBossInEndless gets its config from BossLocalData and fights at once;
 * both set mBossConfig and the state. Update then ticks skill cooldowns and the prop timer and
 * keeps the boss at a z offset from the player. Every 36 units of travel it calls FireSkill and
 * AddProp. AddBlood lowers health and, at zero, schedules BossGameOver, which hands off to the win
 * screen or the endless prize and then calls Reset.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BossBehaviour : MonoBehaviour
{
	[SerializeField]
	private BossWeaponController mBossWeapon;
	[SerializeField]
	private BossPropController mBossProp;
	[SerializeField]
	private BossPrizeController mBossPrize;
	
	/// <summary>
	/// Boss z offset from the player while running; the endless entry starts further back at -75
	/// and Update closes the gap to this value.
	/// </summary>
	const float BOSS_PLAYER_Z_DISTANCE = -30f;
	/// <summary>
	/// Player travel in z between two fire points; also how far short of the fire point a skill
	/// that is not thrown lands.
	/// </summary>
	const float FIRE_SKILL_Z_DISTANCE = 36f;
	[SerializeField]
	private Animation mBossAnimation;
	/// <summary>
	/// Dead after Reset and on death, Start_Run during the network run-in, Running while fighting;
	/// AddBlood and the Running branch of Update act only in Running.
	/// </summary>
	public BossState currentState;
	/// <summary>
	/// Pelrimex of skills whose cooldown has run out. A queued id does not collect waiting time and is
	/// not queued twice.
	/// </summary>
	private Queue<int> mSkillToFirePelrimex;
	private bool bFiringSkill;
	/// <summary>
	/// z of the boss at the last fire point; Update fires again once the boss has moved 36 units
	/// from it.
	/// </summary>
	private float dLastFireSkillZPos;
	/// <summary>
	/// Set when the prop cooldown has elapsed and stays set until a fire point calls AddProp.
	/// </summary>
	private bool needToAddProp;
	private int currentBossBlood;
	/// <summary>
	/// Rounded health percent that picks which skill_config band supplies cooldown and damage; set
	/// to 100 by Start and Reset.
	/// </summary>
	private int currentBossBloodPercentage;
	
	[SerializeField]
	private MeshRenderer mLanceSkin;
	[SerializeField]
	private MeshRenderer mRattlerSkin;
	[SerializeField]
	private ParticleSystem mDeadEffect;
	[SerializeField]
	private BossItemBase mBossShowEndless;

	/// <summary>
	/// mMoveSpeed and mMoveTime drive only the Start_Run glide.
	/// </summary>
	private float mMoveSpeed;
	private float mMoveTime;

	private Vector3 mMoveDir = Vector3.zero;

	/// <summary>
	/// Set to 1 by the endless start; read and written through BossManager.AttackAdd.
	/// </summary>
	public float dAttackAdd;

	public float currentBossZDistance;
    /// <summary>
    /// Seconds each skill has waited since its last launch; its entry is removed when the skill
    /// fires.
    /// </summary>
    private Dictionary<int, float> mSkillWaitingDictionary;

	/// <summary>
	/// Rate in units per second at which the endless entry offset approaches
	/// BOSS_PLAYER_Z_DISTANCE, e.g. from -75 to -30 in 2.25 s.
	/// </summary>
	const float DecreseSpeed = 20f;
	/// <summary>
	/// Run-in acceleration: speed after t seconds is 3t, so over the 6 seconds it reaches 18 and
	/// covers about 54 units.
	/// </summary>
	const float g_AcceleSpeed = 3.0f;
	const float g_StartMoveTime = 6f;

	/// <summary>
	/// Invoked once when the run-in ends; mMoveCameraCallBack is invoked once halfway through.
	/// </summary>
	private Action mMoveStartEndCallBack;
	private Action<float> mMoveCameraCallBack;

	void Awake()
	{
		mSkillToFirePelrimex = new Queue<int>();
        mSkillWaitingDictionary = new Dictionary<int, float>();
	}

	/// <summary>
	/// 启动Boss场景
	/// </summary>
	public void StartGame(Action MoveEndCallBack,Action<float> MoveCameraCallBack, Transform startTrans)
	{
		// The network config is used here; the endless start uses the local config instead.
		mBossConfig = BossNetWork.Instance;

		mBossProp.gameObject.SetActive(true);
		mBossWeapon.gameObject.SetActive(true);

		// doBossStart reads totalBlood, so mBossConfig must be set before it runs.
		doBossStart();
        mMoveStartEndCallBack = MoveEndCallBack;
        mMoveCameraCallBack = MoveCameraCallBack;

        currentState = BossState.Start_Run;
        // TransformPoint of the origin is startTrans's world position; the boss glides from there
        // along its own backward axis.
        transform.position = startTrans.TransformPoint(Vector3.zero);
		mMoveDir = -transform.forward;
		mMoveSpeed = 0;
		mMoveTime = 0;
		currentBossZDistance = BOSS_PLAYER_Z_DISTANCE;
	}

	public void StartBossInEndless()
	{
		// The show item is placed at the player and flies to the boss; only after its callback and
		// a further 1.2 s does doBossStartEndless refill health and open the UI.
		NGUITools.SetActive(mBossShowEndless.gameObject, true);
		Vector3 pos = GamePlayer.SharedInstance.transform.position;
		mBossShowEndless.transform.position = pos;

		mBossConfig = BossLocalData.Instance;
		dAttackAdd = 1f;

		// Running starts at once, so Update ticks cooldowns and places the boss during the entry
		// while the boss model is hidden.
		currentState = BossState.Running;
		mMoveDir = -transform.forward;
		mMoveSpeed = 0;
		mMoveTime = 0;

		mBossProp.gameObject.SetActive(true);
		mBossWeapon.gameObject.SetActive(true);

		NGUITools.SetActive(mBossAnimation.gameObject, false);

		mBossShowEndless.FlyToBoss(()=> {
			mBossShowEndless.ClearMySelf();
			Invoke("doBossStartEndless", 1.2f);
		},1f, 30f, 0.4375f);

		// Starts further back than the usual -30 offset; Update shrinks the gap at DecreseSpeed.
		currentBossZDistance = -75f;
	}

	private void doBossStartEndless()
	{
		doBossStart();

		BossGamingUIMgr.Instance.Open(true);
	}

	private void doBossStart()
	{
		NGUITools.SetActive(mBossAnimation.gameObject, true);
		// Health is refilled here, not in Reset.
		currentBossBlood = mBossConfig.totalBlood;
		mBossAnimation.Play("Run", AnimationPlayMode.Stop);

	}

	/// <summary>
	/// 场景重置
	/// </summary>
	public void Reset(bool clearPrize = true)
	{
		// Throws and the endless start still pending end with the reset.
		StopAllCoroutines();
		CancelInvoke("doBossStartEndless");
		NGUITools.SetActive(mBossShowEndless.gameObject, false);

		GameController.SharedInstance.IsBossingInEndless = false;
		GameController.SharedInstance.IsShowLetterInEndless = false;

		NGUITools.SetActive(mBossAnimation.gameObject, false);
		mBossProp.gameObject.SetActive(false);
		mBossWeapon.gameObject.SetActive(false);

		mSkillToFirePelrimex.Clear();
		mSkillWaitingDictionary.Clear();
		needToAddProp = false;
		bFiringSkill = false;

		mBossWeapon.ClearAllItems();
		mBossProp.ClearAllItems();

		// Percent returns to 100 so the next fight starts in the top skill band.
		currentBossBloodPercentage = 100;

		BossGamingUIMgr.Instance.Close();

		dPropWaitingTime = 0f;

		// Dead halts the Running branch of Update and makes AddBlood ignore input.
		currentState = BossState.Dead;
		// Skins are shown again in case a throw left them hidden.
		mLanceSkin.enabled = mRattlerSkin.enabled = true;

		// BossGameOver passes false in endless mode so the prize it has just shown stays.
		if (clearPrize)
		{
			mBossPrize.clearPrize();
		}
	}

	/// <summary>
	/// Boss收到攻击
	/// </summary>
	/// <param name="blood">攻击力</param>
	public void AddBlood( int blood )
	{
		// Damage or healing outside Running, including during the Start_Run glide and after death,
		// is dropped.
		if ( currentState != BossState.Running )
			return;

		// Negative values are damage; the hit reaction is skipped while an attack animation plays
		// so a throw is not cut short.
		if ( blood < 0 )
		{
			AudioManager.SharedInstance.PlaySound( AudioManager.Sound_List.BoosBeingAttacked, false, 1f, 1f, false );

			if (!mBossAnimation.IsPlaying("Attack01") && !mBossAnimation.IsPlaying("Attack02"))
			{
				mBossAnimation.Play("Attacked", AnimationPlayMode.Stop);
				mBossAnimation.Play("Run", AnimationPlayMode.Queue);
			}

		}

		int rawBossBlood = currentBossBlood + blood;
		// Clamped to 0..totalBlood and then turned into a rounded percent, e.g. 37 of 120 gives
		// 30.83, stored as 31.
		currentBossBlood = Mathf.Clamp(rawBossBlood, 0, mBossConfig.totalBlood);
		currentBossBloodPercentage = Mathf.RoundToInt(currentBossBlood * 1f / mBossConfig.totalBlood * 100);

		BossGamingUIMgr.Instance.UpdateBossBlood();

		// Because of the clamp, any hit at or past the remaining health lands exactly on 0.
		if (currentBossBlood == 0)
		{
			currentState = BossState.Dead;
			AudioManager.SharedInstance.PlaySound( AudioManager.Sound_List.BoosDead, false, 1f, 1f, false );

			if (GamePlayer.SharedInstance.IsAllowSpawnPlayerParticleEffect)
			{
				mDeadEffect.Play();
			}
			mBossAnimation.Play("Dead", AnimationPlayMode.Stop);

			// The delay lets the death animation play before the end handling.
			Invoke("BossGameOver", 1f);
			// Boss mode halts play here; in endless mode the run goes on.
			if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss)
			{
				GamePlayer.SharedInstance.doPlayAnimation(GamePlayer.AnimType.kMyIdle, false, true, 0.1f);
				GameController.SharedInstance.IsGameStarted = false;
				GameController.SharedInstance.IsPaused = true; //	停止所有游戏逻辑
			}
		}
	}

	/// <summary>
	/// 游戏结束
	/// </summary>
	void BossGameOver()
	{
		// Endless mode shows the prize and resets the boss without clearing that prize.
		if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless)
		{
			mBossPrize.showPrize();
			Reset(false);
			GameController.SharedInstance.IsBossingInEndless = false;
			return;
		}

        // Boss mode reports a win with result 1, swaps the in-game UI for the win screen, resets
        // fully and logs the challenge.
        mBossConfig.BossEndFinish(1);

		IngameUIMgr.Instance.CloseIngameMainUI();//关闭场景UI
		BossResultUIMgr.Instance.OpenBossWinUI();//开启结算UI

		Reset(true);

		DataAnalysisStatisticsMgr.Instance.AddData(eDataAnalysisStatistics.challengeBoss, new object[]{ BossNetWork.Instance.CurrentLevelId ,true});
	}


	/// <summary>
	/// 后去道具对boss的伤害
	/// </summary>
	/// <param name="id">道具Id</param>
	/// <returns> 伤害数值</returns>
	public int GetPropDamage2BossById(int id)
	{
		// Needs mBossConfig set by a start call; unlike the two getters below it has no fallback
		// for a missing config.
		return mBossConfig.GetPropDamage2BossById(id);
	}
	/// <summary>
	/// 获取当前boss血量
	/// </summary>
	/// <returns>血量值</returns>
	public int GetCurrentBossBlood()
	{
		return currentBossBlood;
	}
	/// <summary>
	/// 获取boss血量总量
	/// </summary>
	/// <returns>boss 血量总量</returns>
	public int GetBossTotalBlood()
	{
		if (mBossConfig == null)
		{
			// 0 when no start call has set a config.
			return 0;
		}
		return mBossConfig.totalBlood;
	}

	/// <summary>
	/// 获取boss武器对Boss的伤害
	/// </summary>
	/// <param name="id">道具Id</param>
	/// <returns>道具 伤害数值</returns>
	public int GetWeaponDamage2BossById(int id)
	{
		if (mBossConfig == null)
		{
			// 100 when no start call has set a config.
			return 100;
		}
		return mBossConfig.GetWeaponDamage2BossById(id);
	}

	public void ClearWeapons()
	{
		mBossWeapon.ClearAllItems();
	}


	// Use this for initialization
	void Start()
	{
		currentBossBloodPercentage = 100;

		// Places the boss at its offset from the player and counts the first fire point from here.
		dLastFireSkillZPos = GamePlayer.SharedInstance.gameObject.transform.position.z + currentBossZDistance;
		transform.position = new Vector3(0f, 0f, dLastFireSkillZPos);
	}
    
	/// <summary>
	/// 重新等待技能发射
	/// </summary>
    private void ResetWaitingTime(int skillId)
    {
        // Removing the entry restarts the wait, since GetWaitingTime returns 0 for a missing id.
        if (mSkillWaitingDictionary.ContainsKey(skillId))
        {
            mSkillWaitingDictionary.Remove(skillId);
        }
    }
    /// <summary>
    /// 增加等待时间
    /// </summary>
    private void AddWaitingTime(int skillId, float dTime)
    {
        if (mSkillWaitingDictionary.ContainsKey(skillId))
        {
            mSkillWaitingDictionary[skillId] += dTime;
        }
        else
        {
            mSkillWaitingDictionary.Add(skillId, dTime);
        }
    }

    /// <summary>
    /// 获取技能等待时间
    /// </summary>
    private float GetWaitingTime(int skillId)
    {
        if (mSkillWaitingDictionary.ContainsKey(skillId))
        {
            return mSkillWaitingDictionary[skillId];
        }
        else
        {
            return 0;
        }
    }
	/// <summary>
	/// Set by StartGame or StartBossInEndless.
	/// </summary>
	private IBaseBossConfig mBossConfig;
	/// <summary>
	/// Seconds since the last prop drop, compared with prop_cd.
	/// </summary>
	private float dPropWaitingTime;
	// Update is called once per frame
	void Update()
	{

		// This block runs before the game-state checks, so the run-in plays even while the game is
		// not started or is paused.
		if (currentState == BossState.Start_Run)
		{
			var tempMoveTime = mMoveTime;

			mMoveSpeed += Time.deltaTime * g_AcceleSpeed;
			mMoveTime += Time.deltaTime;
			// At 6 s the end callback fires and the state switches; the boss does not move in that
			// frame.
			if (mMoveTime >= g_StartMoveTime)
			{
				if (null != mMoveStartEndCallBack)
				{
					mMoveStartEndCallBack();
				}
				currentState = BossState.Running;
			}
			else
			{
				var tempMium = 0.5f;
				var tempFinalCalTime = g_StartMoveTime * tempMium;
				// True only in the frame where mMoveTime crosses 3 s; the callback receives the 3
				// s that remain.
				if (tempMoveTime < tempFinalCalTime && mMoveTime >= tempFinalCalTime)
				{
					if (null != mMoveCameraCallBack)
					{
						mMoveCameraCallBack(g_StartMoveTime*(1f-tempMium));
					}
				}
				transform.position += Time.deltaTime *mMoveSpeed * mMoveDir;
			}
		}

		// The checks below freeze cooldowns, the prop timer and player tracking.
		if (!GameController.SharedInstance.IsGameStarted)
			return;

		if (GameController.SharedInstance.IsPaused)
			return;

		if (GamePlayer.SharedInstance.IsDead)
			return;

		if (currentState == BossState.Running)
		{
			// Each skill not already queued gains this frame's time; without a matching band its
			// cooldown defaults to 5 s.
			foreach (NetBossSkillInfo skillItem in mBossConfig.GetNetBossSkillList())
			{
				if (!mSkillToFirePelrimex.Contains(skillItem.skill_id))
				{
					AddWaitingTime(skillItem.skill_id, Time.deltaTime);
					int skillCD = 5;
					foreach (NetBossSkillConfig info in skillItem.skill_config)
					{
						// Bands exclude their minimum here: at 50%, a band of 50..100 does not
						// match.
						if (currentBossBloodPercentage > info.min_blood_percentage && currentBossBloodPercentage <= info.max_blood_percentage)
						{
							skillCD = info.skill_cd_time;
							break;
						}
					}
					// Strictly greater: with a cooldown of 5 the id is queued on the first frame
					// past 5 s.
					if (GetWaitingTime(skillItem.skill_id) > skillCD)
					{
						mSkillToFirePelrimex.Enqueue(skillItem.skill_id);
					}
				}
			}

			// The timer stops once the flag is set, so no extra time carries over to the next
			// drop.
			if (!needToAddProp)
			{
				dPropWaitingTime += Time.deltaTime;
				if (dPropWaitingTime >=  mBossConfig.GetCurrentBossPropInfo().prop_cd)
				{
					needToAddProp = true;
				}
			}

			float currentZPos = GamePlayer.SharedInstance.gameObject.transform.position.z + currentBossZDistance;

			// The boss stays centred in x and y; only z follows the player.
			transform.position = new Vector3(0f, 0f, currentZPos);

			//	发射技能
			if (Mathf.Abs(currentZPos - dLastFireSkillZPos) >= FIRE_SKILL_Z_DISTANCE)
			{
				FireSkill(currentZPos);
				AddProp(currentZPos);
				dLastFireSkillZPos = currentZPos;
			}

			// Only the endless entry starts below -30; the Min stops the offset from overshooting.
			if (currentBossZDistance < BOSS_PLAYER_Z_DISTANCE)
			{
				currentBossZDistance += Time.deltaTime * DecreseSpeed;
				currentBossZDistance = Mathf.Min(currentBossZDistance, BOSS_PLAYER_Z_DISTANCE);
			}
		}
	}

	/// <summary>
	/// 发射道具
	/// </summary>
	void AddProp(float currentZ)
	{

		// With no drop pending, a fire point places no props.
		if (needToAddProp)
		{
			NetBossPropInfo propInfo = mBossConfig.GetCurrentBossPropInfo();
			// Returns with needToAddProp still set, so the next fire point tries again.
			if (propInfo.prop_list == null || propInfo.prop_list.Count <= 0)
			{
				Debug.LogError("There is not config of boss prop.");
				return;
			}
			int randomPropNum = UnityEngine.Random.Range(0, 100);
			// Range(0, 100) yields 0..99, so a one_prop_range of 59 gives one prop 60% of the time
			// and two otherwise.
			int propCount = randomPropNum <= propInfo.one_prop_range ? 1 : 2;

			// Chosen entries are left out of later draws, so two props are different entries when
			// the list has two or more; with one entry, result stays 0 and that entry is placed
			// again.
			List<int> mChoosed = new List<int>();
			List<int> location = new List<int>();
			location.Add(-1);
			location.Add(0);
			location.Add(1);
			// propCount is at most 2 and there are 3 lanes, so a lane is always left to remove.
			for (int i = 0; i < propCount; i++)
			{
				int sumWeight = 0;
				for (int j = 0; j < propInfo.prop_list.Count; j++)
				{
					if (mChoosed.Contains(j))
					{
						continue;
					}
					sumWeight += (propInfo.prop_list[j] as NetPropListInfo).prop_weight;
				}
				// With weights 3 and 5, draws 0..2 take the first entry and 3..7 take the second,
				// because an entry wins when the draw is < its weight.
				int randomNum = UnityEngine.Random.Range(0, sumWeight);
				int result = 0;
				for (int j = 0; j < propInfo.prop_list.Count; j++)
				{
					if (mChoosed.Contains(j))
					{
						continue;
					}
					int weight = (propInfo.prop_list[j] as NetPropListInfo).prop_weight;
					if (randomNum >= weight)
					{
						randomNum -= weight;
					}
					else
					{
						result = j;
						mChoosed.Add(j);
						break;
					}
				}
				// Lanes are drawn without replacement, so two props never share a lane.
				int lane = 0;
				int laneIndex = UnityEngine.Random.Range(0,location.Count);
				lane = location[laneIndex];
				location.RemoveAt(laneIndex);
				// Lane -1, 0 or 1 times LaneWidth gives x; props appear 24 units below the
				// fire-point z.
				mBossProp.CreatItem(new Vector3(lane * TrackPiece.LaneWidth, 0, currentZ - 24f), 0, (propInfo.prop_list[result] as NetPropListInfo).prop_id);
			}

			// Both are reset only after a drop, which starts the next prop_cd wait.
			dPropWaitingTime = 0f;
			needToAddProp = false;
		}
	}

	/// <summary>
	/// 发射技能
	/// </summary>
	void FireSkill(float desZ)
	{
		// Lane slots 0..2, one per launch, so at most three skills leave per fire point and any
		// others stay queued.
		List<int> locations = new List<int>();
		locations.Add(0);
		locations.Add(1);
		locations.Add(2);
		int count = 0;
		float waitTime = 0f;
		while(mSkillToFirePelrimex.Count>0)
		{
			count++;
			int skillid = mSkillToFirePelrimex.Dequeue();
			int location = 0;
			int i = UnityEngine.Random.Range(0, locations.Count);
			location = locations[i];
			locations.RemoveAt(i);
			// Each Lance or Rattler throw delays later launches by 0.5 s so their animations do
			// not overlap: a queue of Lance, Rattler, then another skill gives delays of 0, 0.5
			// and 1.0 s.
			StartCoroutine(FireSkill(skillid, location, desZ, waitTime));
			if (skillid == (int)BossSkill.Lance ||
				skillid == (int)BossSkill.Rattler)
			{
				waitTime += 0.5f;
			}
			if (count >= 3)
			{
				break;
			}
		}
	}

	/// <summary>
	/// 发射技能
	/// </summary>
	/// <param name="id">技能id</param>
	/// <param name="roadIndex">发射的轨迹</param>
	IEnumerator FireSkill(int id,int roadIndex, float desZ,float dWaitTime)
	{
		yield return new WaitForSeconds(dWaitTime);
		bool bLance = id == (int)BossSkill.Lance;
		bool bRattler = id == (int)BossSkill.Rattler;
		if (bLance)
		{
			AudioManager.SharedInstance.PlaySound( AudioManager.Sound_List.ThrowLance, false, 1f, 1f, false );

			mBossAnimation.Play("Attack01", AnimationPlayMode.Stop);
			mBossAnimation.Play("Run", AnimationPlayMode.Queue);
			// The skin hides just as the thrown copy launches after the 0.5 s yield below, and
			// shows again at 1 s.
			Invoke("HideLanceSkin", 0.5f);
			Invoke("ShowLanceSkin", 1f);
			yield return new WaitForSeconds(0.5f);
		}
		else if(bRattler)
		{

			mBossAnimation.Play("Attack02", AnimationPlayMode.Stop);
			mBossAnimation.Play("Run", AnimationPlayMode.Queue);
			Invoke("HideRattlerSkin", 0.5f);
			Invoke("ShowRattlerSkin", 1f);
			yield return new WaitForSeconds(0.5f);
		}
		bFiringSkill = true;

		List<NetBossSkillInfo> skillList = mBossConfig.GetNetBossSkillList();

		foreach (NetBossSkillInfo kSkillItem in skillList)
		{
			if (kSkillItem.skill_id == id)
			{
				int damage = 0;
				foreach (NetBossSkillConfig kSInfo in kSkillItem.skill_config)
				{
					// Here a band includes its minimum; damage comes from the first band holding
					// the percent, or 0 if none does.
					if (currentBossBloodPercentage >= kSInfo.min_blood_percentage && currentBossBloodPercentage <= kSInfo.max_blood_percentage)
					{
						damage = kSInfo.skill_damage;
						break;
					}
				}
                // Clearing here drops the time gained between dequeue and launch, so the cooldown
                // counts from the actual launch.
                ResetWaitingTime(id);
				// Maps slot 0..2 to lane -1..1.
				int laneOffset = roadIndex - 1;
				BossItemBase kItem = mBossWeapon.CreatItem(Vector3.zero, damage, kSkillItem.skill_id);
				// The start z uses the fixed -30 offset, not currentBossZDistance.
				float currentZPos = GamePlayer.SharedInstance.gameObject.transform.position.z + BOSS_PLAYER_Z_DISTANCE;
				Vector3 startPos = new Vector3(0, 0, currentZPos);
				Vector3 desPos;
				if (kItem != null && (bLance || bRattler))
				{
					desPos = new Vector3(laneOffset * TrackPiece.LaneWidth, 0, desZ - 12f);
					float currentSpeed = GamePlayer.SharedInstance.PlayerMagnitude;
					float maxSpeed = GameProfile.SharedInstance.GetMaxSpeed();
					// Flight time shortens with player speed: 1 s at rest, 0.75 s at half of max,
					// 0.5 s at max.
					float dFlyTime = Mathf.Lerp(1f, 0.5f, currentSpeed / maxSpeed);

					float dReachTopTimeScale = 0.5f;
					float dStartYSpeed = 35f;

					if (bRattler )
					{
						startPos = mRattlerSkin.transform.position;
						kItem.transform.localScale = mRattlerSkin.transform.localScale;
						// The Rattler leaves from its skin with a low upward speed of 8 and turns
						// to its end pose over the whole flight.
						kItem.RotateItem(mRattlerSkin.transform.rotation, Quaternion.Euler(0f, 90f, 90f), dFlyTime);
						dStartYSpeed = 8f;
					}
					else
					{
						startPos = mLanceSkin.transform.position;
						kItem.transform.localScale = mLanceSkin.transform.localScale;
						kItem.transform.rotation = mLanceSkin.transform.rotation;
						// The Lance levels out during the rising part, then turns to its end pose
						// over the remainder, starting when the first turn ends.
						kItem.RotateItem(mLanceSkin.transform.rotation, Quaternion.identity, dFlyTime * dReachTopTimeScale);
						kItem.RotateItem(Quaternion.identity, Quaternion.Euler(90f, 80f, 0f), dFlyTime - dFlyTime* dReachTopTimeScale, dFlyTime * dReachTopTimeScale);
						dStartYSpeed = 35f;
						desPos = new Vector3(desPos.x,desPos.y+1.1f,desPos.z);
					}

					kItem.Fly(startPos, desPos, dFlyTime, dReachTopTimeScale, dStartYSpeed);
				}
				else if (kItem != null)
				{
					// Other skills rise from below ground and land 36 units short of desZ in 0.5
					// s.
					startPos.y = -5f;
					desPos = new Vector3(laneOffset * TrackPiece.LaneWidth, 0, desZ - FIRE_SKILL_Z_DISTANCE);
					kItem.Fly(startPos, desPos, 0.5f, 1, 10);
				}
				break;
			}
		}
	}

	private void HideLanceSkin()
	{
		mLanceSkin.enabled = false;
	}
	private void ShowLanceSkin()
	{
		mLanceSkin.enabled = true;


	}
	private void HideRattlerSkin()
	{
		mRattlerSkin.enabled = false;
	}
	private void ShowRattlerSkin()
	{
		mRattlerSkin.enabled = true;
	}

	/// <summary>
	/// Fires again at the last fire point's z, launching any skills still queued there.
	/// </summary>
	void FireEnd()
	{
		bFiringSkill = false;
		FireSkill( dLastFireSkillZPos );
	}
}
