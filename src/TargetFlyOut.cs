using UnityEngine;

/// <summary>
/// Knocks a track object (a bull) out of the way, flying off along a direction.
/// </summary>
public class TargetFlyOut : MonoBehaviour
{
	public void StartFly(Vector3 direction, float speed, Vector3 offset)
	{
		throw new System.NotImplementedException();
	}
}
