/*
 * A boss weapon on the track, with id read as a BossSkill value. SetData starts the lance trail.
 * Once the inherited Fly and RotateItem both finish, OnFlyFinish either sets the rattler rolling
 * forward or lands the lance. On contact with a living player, the item is sent back at the boss,
 * absorbed by boost, invincibility or shield, or crashes the player, and each branch clears it,
 * either directly or after the flight back.
 */
using UnityEngine;
using System.Collections;

public class BossWeaponItem : BossItemBase
{
    [SerializeField]
    private Animation mAnimation;
    
    
    /// <summary>
    /// 长枪落地特效
    /// </summary>
    [SerializeField]
    private ParticleSystem mLanceLandOnEffect;
    
    /// <summary>
    /// 长枪在飞行过程中带着的断断续续的粉末效果
    /// </summary>
    [SerializeField]
    private ParticleSystem mLanceTuoWeiEffect;

    public override void OnRecycle()
    {
        base.OnRecycle();
        if (mAnimation != null)
            mAnimation.Stop();
        if (mLanceLandOnEffect != null)
            mLanceLandOnEffect.Stop();
        if (mLanceTuoWeiEffect != null)
            mLanceTuoWeiEffect.Stop();
    }

    /// <summary>
    /// Forward speed in local z units per second while bStartMoving is set.
    /// </summary>
    float dMovingSpeed = 7.5f;

    /// <summary>
    /// Only Lance does anything extra here: it starts the trail effect when particle effects are
    /// allowed.
    /// </summary>
    public override void SetData (int val, BossFactory factory, int i)
    {
		base.SetData (val, factory,i);
        switch ((BossSkill)id) 
        {
        case BossSkill.Lance:
            if (mLanceTuoWeiEffect != null && GamePlayer.SharedInstance.IsAllowSpawnPlayerParticleEffect)
                mLanceTuoWeiEffect.Play();
            break;

        case BossSkill.Rattler:
            break;

        case BossSkill.PoisonGas:
            break;

        case BossSkill.Clamp:
            break;
        }
    }

    protected override void OnFlyFinish()
    {
        if (id ==(int) BossSkill.Rattler)
        {
            // Resets the pose left by the flight, so the roll starts upright at normal scale.
            transform.rotation = Quaternion.identity;
            transform.localScale = Vector3.one;
            mAnimation.Play("GunTong", AnimationPlayMode.Stop);
		    // GunTong plays first, and Roll is queued to follow once it completes.
		    mAnimation.PlayQueued("Roll", QueueMode.CompleteOthers);
		    bStartMoving = true;
            
            AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.RattlerRunning);
            // Opens the boss tip only during the boss newbie guide and only while the tear guide
            // is not showing.
            if (GameProfile.SharedInstance.IsBossNewbieGuide && !PELRIMEXNewbieGuideMgr.Instance.mPELRIMEXNewbieGuideUI.bShowingTearGuide)
            {
                PELRIMEXNewbieGuideMgr.Instance.OpenTipBoss();
            } 
        }
        else if(id == (int)BossSkill.Lance)
        {
            mLanceTuoWeiEffect.Stop();
            if (GamePlayer.SharedInstance.IsAllowSpawnPlayerParticleEffect)
            {
                mLanceLandOnEffect.Play();
            }
            AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.LanceOnLand);
        }
    }

    /// <summary>
    /// base.Update still clears the item once it is 20 units past the player; forward movement
    /// halts while the game is paused.
    /// </summary>
    protected override void Update ()
    {
        base.Update ();
        if (bStartMoving && !GameController.SharedInstance.IsPaused)
        {
            transform.localPosition += new Vector3(0 , 0 , Time.deltaTime * dMovingSpeed);
        }
    }
    
    void OnTriggerEnter (Collider other)
    {
        if (mCollectEffect != null && GamePlayer.SharedInstance.IsAllowSpawnPlayerParticleEffect) 
        {
            mCollectEffect.Play();
        }

        // Ignores contact after death, though the collect effect above has already played.
        if (GamePlayer.SharedInstance.IsDead)
        {
            return;
        }
        if (other.gameObject.Equals(GamePlayer.SharedInstance.gameObject)) 
        {
            if (id == (int)BossSkill.Rattler)
            {
                // Sliding into a rattler is checked before boost, invincibility and shield, so it
                // always reflects the rattler at the boss. bStartMoving is cleared so Update stops
                // pushing the rattler during the flight.
                if (GamePlayer.SharedInstance.IsSliding)
                {
                    bStartMoving = false;
                    if (mAnimation != null)
                        mAnimation.Play("Shake", AnimationPlayMode.Stop); 
                    FlyToBoss(delegate 
                    {
                        
                        BossManager.Instance.AddBlood(Mathf.FloorToInt(-1 * BossManager.Instance.GetWeaponDamage2BossById(id) * BossManager.Instance.AttackAdd));
                        // 命中伤害
                        ClearMySelf();
                    }, 0.8f, 30f, 0.4375f);
                    return;
                }
                
                
            }

            if (GamePlayer.SharedInstance.HasBoost)
            {
                ClearMySelf();
                return;
            }
            if (GamePlayer.SharedInstance.HasInvincibility)
            {
                ClearMySelf();
                return;
            }
            if (GamePlayer.SharedInstance.HasShield)
            {
                // The shield takes one hit, and the item is cleared without a crash.
                GamePlayer.SharedInstance.HurtShield(1);
                ClearMySelf();
                return;
            }
            bool bRunCrashed = true;
            // Gas and clamp crash with bRunCrashed false, while lance and rattler keep it true.
            switch ((BossSkill)id)
            {
            case BossSkill.Lance:
                break;
            
            case BossSkill.Rattler:
                break;
            
            case BossSkill.PoisonGas:
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.StepOnGas);
                bRunCrashed = false;
                break;

            case BossSkill.Clamp:
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.StepOnTrail);
                bRunCrashed = false;
                break;
            }
            // Crash strength is value scaled and rounded; for example, value 20 with a coefficient
            // of 0.5 gives 10.
            GamePlayer.SharedInstance.Crash(Mathf.RoundToInt (value * BossManager.Instance.dHurtCoefficient),
                                            bRunCrashed);

            
            ClearMySelf();
        }
    }
}
