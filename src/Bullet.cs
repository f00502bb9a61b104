/*
 * Moves a pooled projectile forward every frame and returns it to the "Bullet" pool when its life
 * runs out or when it hits something. While its homing time lasts, it turns toward the first
 * queued enemy. Init must run after each spawn to set speed, life, damage, owner and homing time;
 * until then LifeTime is zero or less and Update does nothing. OnTriggerEnter resolves hits by
 * owner. Enemy bullets hurt the player. Player bullets knock down targets or strike enemy layers,
 * and spawn a BulletSpark from the same pool.
 */
using UnityEngine;
using Pathfinding;

public class Bullet : MonoBehaviour {

	public float Damage;


	public float Speed;
	public float LifeTime;
    public float LookTime;
    private float mLookTime;

	public Transform TransBulletSpark;

	private SpawnPool pool;
	private SpawnPool poolBulletSpark;

	public LayerMask EnemyLayerColliderMask;

    public Transform TransCatchBulletSpark;

    public LayerMask CatchEnemyLayerColliderMask;

	/// <summary>
	/// Target scale for catch bullets. The Lerp factor of 0.5 halves the remaining gap each frame,
	/// so from scale 1 the bullet grows to 2.5, then 3.25, then 3.625.
	/// </summary>
	private const float g_MaxSize = 4f;

    public BulletPoolType mBulletType;
    

    private GamePlayer player;

    public BulletOwner Owner;

	void Awake () {
		// The prefab's homing time, given back by Init to a bullet reused from the pool.
		mLookTime = LookTime;
	}

	// Update is called once per frame
	void Update () {
		// A bullet whose life has run out, or that has not yet had Init, stays still and does no
		// homing.
		if( LifeTime <= 0f)
		{
			return;
		}
        if (player == null)
        {
            // The player is cached on first use, because the movement below reads PlayerVelocity
            // every frame.
            player = GamePlayer.SharedInstance;
        }

        if (LookTime > 0f)
        {
            LookTime -= Time.deltaTime;
            LookEnemy();
        }

		// The player's current speed is added to the bullet's own speed. For example, a player
		// moving at 10 with Speed 20 moves the bullet 30 units per second along its forward axis.
		transform.position = (player.PlayerVelocity.magnitude + Speed) * transform.forward * Time.deltaTime + transform.position;

		LifeTime -= Time.deltaTime;
		if(LifeTime <= 0f)
		{
			Despawn ();
		}

        if (mBulletType == BulletPoolType.BulletCatchEnemy)
        {
            // The growth step is per frame rather than per second, so the bullet reaches full size
            // faster at higher frame rates.
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * g_MaxSize, 0.5f);
        }

	}

    public void LookEnemy()
    {
        // The bullet aims 1.5 units above the first queued enemy's position. If the queue is
        // empty, it keeps its current heading.
        if (NewEnemy.QueuedEnemies.Count > 0)
        {
            transform.LookAt(NewEnemy.QueuedEnemies[0].transform.position + Vector3.up * 1.5f);
        }
    }
	public void Despawn()
	{
		// The pool is looked up by name on first use. Its per-prefab options are indexed by
		// mBulletType cast to int, so the enum order must match the pool's option list.
		if( pool == null)
		{
            pool = PoolManager.Pools["Bullet"];
		}
		// This guard stops a second despawn in the same frame, for example when a hit on a
		// "Collider" target and a layer match both call Despawn.
		if( pool.IsSpawned( transform))
		{
            pool.Despawn(transform, pool._perPrefabPoolOptions[(int)mBulletType]);
		}
	}

	/// <summary>
	/// Resets a bullet taken from the pool. LookEnemy runs here as well as in Update, so a homing
	/// bullet already faces its target on its first frame.
	/// </summary>
	public void Init( float speed, float lifeTime, float hurt, BulletPoolType bulletType, BulletOwner owner)
	{
		Speed = speed;
		LifeTime = lifeTime;
		Damage = hurt;
        Owner = owner;
        LookTime = mLookTime;


        if (LookTime > 0f)
        {
            LookEnemy();
        }
		mBulletType = bulletType;

        if (mBulletType == BulletPoolType.BulletCatchEnemy)
        {
            // Catch bullets restart at unit scale, and Update then grows them toward g_MaxSize.
            transform.localScale = new Vector3(1f, 1f, 1f);

            Animation CatchAni = gameObject.GetComponentInChildren<Animation>();
            if (CatchAni != null)
            {
                CatchAni.Play("Take 001");
                CatchAni.wrapMode = WrapMode.Loop;
            }
        }
	}

	void OnTriggerEnter( Collider other) 
	{
		if( pool == null)
		{
            pool = PoolManager.Pools["Bullet"];
		}

        // An enemy bullet only reacts to the player. Invincibility ignores the hit, and a
        // bulletproof state absorbs it. Otherwise the damage reduces blood, the UI is refreshed,
        // and the player is killed at zero or below.
        if (Owner == BulletOwner.Enemy)
        {
            if (other.gameObject == GamePlayer.SharedInstance.gameObject)
            {
                if (GamePlayer.SharedInstance.HasInvincibility)
                {
                    return;
                }
                if (GamePlayer.SharedInstance.IsBulletproof)
                {
                    GamePlayer.SharedInstance.DamageBulletproof();
                }
                else
                {
                    // The cast truncates the damage, so a Damage of 2.7 removes 2 blood.
                    GamePlayer.SharedInstance.PlayerCurrentBlood -= (int)Damage;
                    IngameUIMgr.Instance.UpdataPlayerBlood();
                    if (GamePlayer.SharedInstance.PlayerCurrentBlood <= 0)
                    {
                        GamePlayer.SharedInstance.Kill(DeathTypes.Wheel, "JinZhongGuo", false);
                    }
                }
            }
        }
        else if (Owner == BulletOwner.Player)
        {
            // Colliders named exactly "Collider" are shooting targets. The parent's animation
            // plays, the enclosing WarehouseTargets refreshes, the collider is hidden and the
            // bullet despawns.
            if (other.name == "Collider")
            {
                Transform parent = other.transform.parent;
                AutoAnimForTargetShoot ani = parent.GetComponent<AutoAnimForTargetShoot>();
                if (ani != null)
                {
                    ani.TriggerAnimtion();
                }

                WarehouseTargets targets = NGUITools.FindInParents<WarehouseTargets>(other.gameObject);
                if (targets != null)
                {
                    targets.InitShow();
                }
                other.gameObject.SetActive(false);

                Despawn();
            }
            // The hit object's layer is turned into a single-bit mask, so layer 9 gives 512. It
            // equals the serialized mask only when that mask holds exactly this one layer.
            int hitEnemy = 1 << other.gameObject.layer;
            if (hitEnemy == EnemyLayerColliderMask.value)
            {
                // The spark comes from the same "Bullet" pool. Init gives it its type so that it
                // despawns with the matching pool option.
                Transform bulletSpark = pool.Spawn(TransBulletSpark, transform.position, Quaternion.identity);
                BulletSpark sparkl = bulletSpark.GetComponent<BulletSpark>();
                sparkl.Init(BulletPoolType.BulletSpark);
                sparkl.Play();

                Despawn();
            }
            else if (hitEnemy == CatchEnemyLayerColliderMask.value)
            {
                // A catch bullet with no catch-spark prefab just despawns without any effect.
                if (TransCatchBulletSpark == null)
                {
                    Despawn();
                    return;
                }


                Transform bulletSpark = pool.Spawn(TransCatchBulletSpark, transform.position, Quaternion.identity);
                BulletSpark sparkl = bulletSpark.GetComponent<BulletSpark>();

                sparkl.Init(BulletPoolType.BulletCatchEnemySpark);
                sparkl.PlayCatchAnimation();

                // The catch spark is moved onto the struck collider's position, not left at the
                // bullet's position.
                sparkl.transform.position = other.transform.position;
                Despawn();
            }
        }




	}



}
