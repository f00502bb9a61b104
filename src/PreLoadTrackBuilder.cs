using UnityEngine;

/// <summary>
/// Pools of the track's prefabs, one set per eSaveRoadState (road, coin, obstacle, prop, drop...).
/// A prefab is found by its index in its state's pool.
/// </summary>
public class PreLoadTrackBuilder
{
	/// <summary>
	/// Index of the prefab named prefabName in the pool of state, or -1 when it is not pooled.
	/// </summary>
	public static int GetPoolPrefabIndex(eSaveRoadState state, string prefabName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Adds the prefab named prefabName to the pool of state and returns its index (-1 on failure).
	/// </summary>
	public static int AddPrefabToPool(eSaveRoadState state, string prefabName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Spawns the prefab at index from the pool of state under parent; prefabPool gets the pool it
	/// came from.
	/// </summary>
	public static Transform OnSwapPrefab(eSaveRoadState state, int index, Transform parent, ref PrefabPool prefabPool)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns trans to the pool of state.
	/// </summary>
	public static void OnDespawnPrefab(eSaveRoadState state, PrefabPool prefabPool, Transform trans)
	{
		throw new System.NotImplementedException();
	}
}
