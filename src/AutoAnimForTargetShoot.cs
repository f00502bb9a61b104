using UnityEngine;

/// <summary>
/// Animation of a shooting target; a player bullet hitting the target's "Collider" child triggers
/// it.
/// </summary>
public class AutoAnimForTargetShoot : MonoBehaviour
{
	public void TriggerAnimtion()
	{
		throw new System.NotImplementedException();
	}
}
