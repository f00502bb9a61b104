using UnityEngine;

/// <summary>
/// A group of shooting targets; a hit on one of its targets calls InitShow.
/// </summary>
public class WarehouseTargets : MonoBehaviour
{
	public void InitShow()
	{
		throw new System.NotImplementedException();
	}
}
