using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pools of the track's prefabs, one SpawnPool per eSaveRoadState (road, coin, obstacle, prop,
/// drop...), named after the state and set up under the PreLoadController. A prefab is found by
/// its index in its state's pool; the packaged road config names prefabs by that index. It also
/// lays the run's track: road pieces end to end along the run (-z, each turned to face it),
/// spawned ahead of the player and put away behind. Places on the track go by their distance
/// along the run, -z.
/// </summary>
public class PreLoadTrackBuilder
{
	private const float g_TrackAhead = 120f;
	private const float g_TrackBehind = 20f;

	/// <summary>
	/// Where AddPrefabToPool loads a prefab by name: pickups from the pick item folder, the rest
	/// from Track/.
	/// </summary>
	private const string g_PickItemPath = "NonPathModels/NewPickItem/";
	private const string g_TrackPath = "Track/";

	private static List<TrackPiece> sTrackPieces = new List<TrackPiece>();
	private static float sTrackEnd;

	private static SpawnPool GetPoolObject(string name)
	{
		return PoolManager.Pools[name];
	}

	private static SpawnPool GetPool(eSaveRoadState state)
	{
		return PoolManager.Pools[state.ToString()];
	}

	/// <summary>
	/// Index of the prefab named prefabName in the pool of state, or -1 when it is not pooled.
	/// </summary>
	public static int GetPoolPrefabIndex(eSaveRoadState state, string prefabName)
	{
		List<PrefabPool> pools = GetPool(state)._perPrefabPoolOptions;
		for (int i = 0; i < pools.Count; i++)
		{
			if (pools[i].prefab != null && pools[i].prefab.name == prefabName)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Adds the prefab named prefabName to the pool of state and returns its index (-1 on failure).
	/// </summary>
	public static int AddPrefabToPool(eSaveRoadState state, string prefabName)
	{
		string folder = (state == eSaveRoadState.eSaveRoadState_Road || state == eSaveRoadState.eSaveRoadState_Obstacle) ? g_TrackPath : g_PickItemPath;
		GameObject prefab = Resources.Load(folder + prefabName) as GameObject;
		if (prefab == null)
		{
			Debug.LogError("no track prefab " + folder + prefabName);
			return -1;
		}
		SpawnPool spawnPool = GetPool(state);
		PrefabPool prefabPool = new PrefabPool(prefab.transform);
		prefabPool.preloadAmount = 0;
		spawnPool._perPrefabPoolOptions.Add(prefabPool);
		spawnPool.CreatePrefabPool(prefabPool);
		return spawnPool._perPrefabPoolOptions.Count - 1;
	}

	/// <summary>
	/// Spawns the prefab at index from the pool of state under parent; prefabPool gets the pool it
	/// came from.
	/// </summary>
	public static Transform OnSwapPrefab(eSaveRoadState state, int index, Transform parent, ref PrefabPool prefabPool)
	{
		SpawnPool spawnPool = GetPool(state);
		prefabPool = spawnPool._perPrefabPoolOptions[index];
		return spawnPool.Spawn(prefabPool.prefab, parent);
	}

	/// <summary>
	/// Returns trans to the pool of state.
	/// </summary>
	public static void OnDespawnPrefab(eSaveRoadState state, PrefabPool prefabPool, Transform trans)
	{
		GetPool(state).Despawn(trans, prefabPool);
	}

	/// <summary>
	/// Lays a new track from z 0: the first road piece (index 0) is the empty start piece, the
	/// others are picked at random from the road pool.
	/// </summary>
	public static void BuildTrack()
	{
		ClearTrack();
		SpawnTrackPiece(0);
		UpdateTrack(0f);
	}

	/// <summary>
	/// Keeps the track g_TrackAhead ahead of distance z and puts away the pieces g_TrackBehind behind it.
	/// </summary>
	public static void UpdateTrack(float z)
	{
		while (sTrackPieces.Count > 1 && -sTrackPieces[0].transform.position.z + sTrackPieces[0].PieceLength < z - g_TrackBehind)
		{
			TrackPiece piece = sTrackPieces[0];
			sTrackPieces.RemoveAt(0);
			piece.OnDespawnPiece();
			OnDespawnPrefab(eSaveRoadState.eSaveRoadState_Road, null, piece.transform);
		}
		int count = GetPool(eSaveRoadState.eSaveRoadState_Road)._perPrefabPoolOptions.Count;
		while (sTrackEnd < z + g_TrackAhead && count > 1)
		{
			SpawnTrackPiece(Random.Range(1, count));
		}
	}

	private static void SpawnTrackPiece(int index)
	{
		PrefabPool prefabPool = null;
		Transform trans = OnSwapPrefab(eSaveRoadState.eSaveRoadState_Road, index, null, ref prefabPool);
		trans.position = new Vector3(0f, 0f, -sTrackEnd);
		trans.rotation = Quaternion.LookRotation(-Vector3.forward);
		TrackPiece piece = trans.GetComponent<TrackPiece>();
		sTrackEnd += piece.PieceLength;
		sTrackPieces.Add(piece);
		piece.OnSpawnPiece();
	}

	/// <summary>
	/// The piece under distance z, or null off the track.
	/// </summary>
	public static TrackPiece GetTrackPiece(float z)
	{
		for (int i = 0; i < sTrackPieces.Count; i++)
		{
			float start = -sTrackPieces[i].transform.position.z;
			if (z >= start && z < start + sTrackPieces[i].PieceLength)
			{
				return sTrackPieces[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Puts the whole track away.
	/// </summary>
	public static void ClearTrack()
	{
		foreach (BullObstacle bull in GetPoolObject("BullGroupPool").GetComponentsInChildren<BullObstacle>())
		{
			bull.OnDespwan();
		}
		BullMgr.DespwanAllResources();
		foreach (TrackPiece piece in sTrackPieces)
		{
			if (piece != null)
			{
				piece.OnDespawnPiece();
				OnDespawnPrefab(eSaveRoadState.eSaveRoadState_Road, null, piece.transform);
			}
		}
		sTrackPieces.Clear();
		sTrackEnd = 0f;
	}
}
