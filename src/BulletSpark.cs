/*
 * A pooled hit effect spawned by Bullet. Init records which pool option it belongs to, and Play or
 * PlayCatchAnimation starts the particles or the looping clip. unSpawn returns it to the "Bullet"
 * pool when its particles stop or it leaves camera view. A catch spark is also returned when the
 * player touches it.
 */
using UnityEngine;



public class BulletSpark : MonoBehaviour {

  public ParticleSystem SparkParticleSystem;

  public Animation SparkAnimation;
    private SpawnPool sparkPool;

    private BulletPoolType mBulletSparkType;

	
	// Update is called once per frame
	void Update () 
    {
        // A spark with no particle system is not despawned here. It relies on becoming invisible
        // or on player contact.
        if (SparkParticleSystem != null)
        {
            if (!SparkParticleSystem.isPlaying)
            {
                unSpawn();
            }
        }
	}

    public void Init(BulletPoolType bulletSparkType)
    {
        mBulletSparkType = bulletSparkType;
    }

    public void Play()
    {
        SparkParticleSystem.Play();
    }

    public void PlayCatchAnimation()
    {
        SparkAnimation.Play("Take 001", PlayMode.StopAll);
        SparkAnimation.wrapMode = WrapMode.Loop;
    }

    void OnBecameVisible()
    {
    }

    void OnBecameInvisible()
    {
        unSpawn();

    }

    void OnTriggerEnter(Collider other)
    {
        if (mBulletSparkType == BulletPoolType.BulletCatchEnemySpark)
        {
            if (other.gameObject == GamePlayer.SharedInstance.gameObject)
            {
                unSpawn();
            }
        }
    }

    void unSpawn()
    {
        if (sparkPool == null)
        {
            sparkPool = PoolManager.Pools["Bullet"];
        }

        // The pool option is indexed by mBulletSparkType cast to int, which Init must have set
        // before this runs.
        sparkPool.Despawn(transform, sparkPool._perPrefabPoolOptions[(int)mBulletSparkType]);
    }
}
