using UnityEngine;

/// <summary>
/// Knocks a track object (a bull) out of the way, flying off along a direction.
/// </summary>
public class TargetFlyOut : MonoBehaviour
{
	/// <summary>
	/// Seconds of flight before the object is hidden.
	/// </summary>
	const float FLY_TIME = 1.5f;

	private Vector3 mVelocity;
	private float mFlyTime = -1f;

	/// <summary>
	/// Moves the object by offset, then sends it up and along direction at speed.
	/// </summary>
	public void StartFly(Vector3 direction, float speed, Vector3 offset)
	{
		transform.position += offset;
		mVelocity = (direction.normalized + Vector3.up) * speed;
		mFlyTime = 0f;
	}

	void Update()
	{
		if (mFlyTime < 0f)
		{
			return;
		}
		transform.position += mVelocity * Time.deltaTime;
		mFlyTime += Time.deltaTime;
		if (mFlyTime >= FLY_TIME)
		{
			mFlyTime = -1f;
			gameObject.SetActive(false);
		}
	}
}
