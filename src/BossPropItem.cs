/*
 * A boss-fight pickup that reacts when the player touches it, with id read as a BOSS_PROPS value;
 * only Missile and MysteryBox act here.
 */
using UnityEngine;

public class BossPropItem : BossItemBase
{
	void OnTriggerEnter (Collider other)
	{
		// Plays for any collider, before the player check.
		if (mCollectEffect != null && GamePlayer.SharedInstance.IsAllowSpawnPlayerParticleEffect) 
        {
			mCollectEffect.Play ();
		}

		if (other.gameObject.Equals (GamePlayer.SharedInstance.gameObject)) {

			switch ((BOSS_PROPS)id) {
			case BOSS_PROPS.Blood:
				break;

			case BOSS_PROPS.Shield:
				break;

			case BOSS_PROPS.Missile:
				FlyToBoss (delegate {
                    AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.MissileExpose);
					// Damage is negated before AddBlood; for example, damage 10 with AttackAdd 1.5
					// gives floor(-15) = -15.
					BossManager.Instance.AddBlood (Mathf.FloorToInt (-1 * BossManager.Instance.GetPropDamage2BossById(id) * BossManager.Instance.AttackAdd));
					ClearMySelf ();
                }, 0.8f, 30f, 0.4375f);
                GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.GetProp, 0.3f);
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.MissileFlying);
				break;

			case BOSS_PROPS.MysteryBox:
                GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.GetProp, 0.3f);
				ClearMySelf ();
				break;
			}

		}
	}
}
