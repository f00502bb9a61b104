using UnityEngine;

/// <summary>
/// Animation of a shooting target; a player bullet hitting the target's "Collider" child triggers
/// it.
/// </summary>
public class AutoAnimForTargetShoot : MonoBehaviour
{
	/// <summary>
	/// Plays the target's own animation (its default clip).
	/// </summary>
	public void TriggerAnimtion()
	{
		Animation anim = GetComponent<Animation>();
		if (anim != null)
		{
			anim.Play();
		}
	}
}
