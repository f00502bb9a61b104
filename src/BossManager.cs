/*
 * Gives the rest of the game one entry point to the boss. The first Instance access loads the Boss
 * prefab from Resources, instantiates it at the origin and keeps its BossManager component. The
 * other members forward to the serialized BossBehaviour, which does the work.
 */
using UnityEngine;
using System;

public class BossManager : MonoBehaviour
{
	[SerializeField]
	private BossBehaviour mBossBehaviour;

	private static BossManager _instance;
	public static BossManager Instance
	{
		get
		{
			if (_instance == null)
			{
				// Loaded and instantiated only while _instance is null; the prefab must carry a
				// BossManager component.
				GameObject bossPrefab = Resources.Load("NonPathModels/Boss/Boss") as GameObject;

				GameObject boss = GameObject.Instantiate(bossPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				_instance = boss.GetComponent<BossManager>();
			}
			return _instance;
		}
	}

	public bool IsBossDead()
	{
		// Also true after every Reset, not only after a kill.
		return mBossBehaviour.currentState == BossState.Dead;
	}

	public Vector3 GetBossPosition()
	{
		return mBossBehaviour.transform.position;
	}

	/// <summary>
	/// 重置
	/// </summary>
	public void Reset()
	{
		// A full reset, which also clears the prize.
		mBossBehaviour.Reset(true);
	}
	/// <summary>
	/// 清除所有武器
	/// </summary>
	public void ClearWeapons()
	{
		mBossBehaviour.ClearWeapons();
	}

	/// <summary>
	/// 获取对道具伤害
	/// </summary>
	/// <param name="id">道具id</param>
	/// <returns>伤害值</returns>
	public int GetPropDamage2BossById(int id)
	{
		return mBossBehaviour.GetPropDamage2BossById(id);
	}
	/// <summary>
	/// 添加Boss血量
	/// </summary>
	public void AddBlood(int num)
	{
		mBossBehaviour.AddBlood(num);
	}
	/// <summary>
	/// 获取当前boss血量
	/// </summary>
	/// <returns>血量值</returns>
	public int GetBossCurrentBlood()
	{
		return mBossBehaviour.GetCurrentBossBlood();
	}
	/// <summary>
	/// 获取boss血量总量
	/// </summary>
	/// <returns>boss 血量总量</returns>
	public int GetBossTotalBlood()
	{
		return mBossBehaviour.GetBossTotalBlood();
	}
	/// <summary>
	/// 获取伤害值
	/// </summary>
	/// <param name="id">武器id</param>
	public int GetWeaponDamage2BossById(int id)
	{
		return mBossBehaviour.GetWeaponDamage2BossById(id);
	}

	public float dHurtCoefficient;
	/// <summary>
	/// Reads and writes the behaviour's field, so the endless start's value of 1 shows up here.
	/// </summary>
	public float AttackAdd
	{
		get 
		{
			return mBossBehaviour.dAttackAdd;
		}
		set 
		{
			mBossBehaviour.dAttackAdd = value;
		}
	}

	public void StartGame(Action MoveEndCallBack, Action<float> MoveCameraCallBack, Transform startTrans)
	{
		// Start calls are skipped when the behaviour reference is unset.
		if (mBossBehaviour != null)
		{
			mBossBehaviour.StartGame(MoveEndCallBack, MoveCameraCallBack, startTrans);
		}
	}
	public void StartBossInEndless()
	{
		if (mBossBehaviour != null)
		{
			mBossBehaviour.StartBossInEndless();
		}
	}
}
