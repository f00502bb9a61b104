using UnityEngine;

/// <summary>
/// A group of shooting targets; a hit on one of its targets calls InitShow.
/// </summary>
public class WarehouseTargets : MonoBehaviour
{
	/// <summary>
	/// Shows every target of the group again (their "Collider" children); the one just hit is
	/// hidden after this by the bullet.
	/// </summary>
	public void InitShow()
	{
		foreach (Transform kTrans in GetComponentsInChildren<Transform>(true))
		{
			if (kTrans.name == "Collider")
			{
				kTrans.gameObject.SetActive(true);
			}
		}
	}
}
