// Stand-in for PathologicalGames' SpawnPool: a component holding pools of prefab instances under
// its own transform. Spawn reuses a despawned instance (or makes one), activates it and sends it
// OnSpawned(pool); Despawn deactivates it and sends OnDespawned(pool). The pool registers in
// PoolManager.Pools under poolName (its object's name without "Pool" when empty) when it wakes.
using System.Collections.Generic;
using UnityEngine;

public class SpawnPool : MonoBehaviour
{
    public string poolName = "";

    /// <summary>
    /// The prefab pools set up in the view; the game picks them by index.
    /// </summary>
    public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();

    /// <summary>
    /// The prefabs this pool knows, by name.
    /// </summary>
    public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

    readonly List<PrefabPool> mPrefabPools = new List<PrefabPool>();

    void Awake()
    {
        if (poolName == "")
        {
            poolName = name.Replace("Pool", "").Replace("(Clone)", "");
        }
        foreach (PrefabPool prefabPool in _perPrefabPoolOptions)
        {
            if (prefabPool != null && prefabPool.prefab != null) CreatePrefabPool(prefabPool);
        }
        PoolManager.Pools.Add(this);
    }

    void OnDestroy()
    {
        PoolManager.Pools.Remove(this);
    }

    public void CreatePrefabPool(PrefabPool prefabPool)
    {
        if (GetPrefabPool(prefabPool.prefab) != null) return;
        prefabPool.spawnPool = this;
        mPrefabPools.Add(prefabPool);
        prefabs[prefabPool.prefab.name] = prefabPool.prefab;
        prefabPool.Preload();
    }

    PrefabPool GetPrefabPool(Transform prefab)
    {
        foreach (PrefabPool prefabPool in mPrefabPools)
        {
            if (prefabPool.prefab == prefab) return prefabPool;
        }
        return null;
    }

    PrefabPool FindOwner(Transform instance)
    {
        foreach (PrefabPool prefabPool in mPrefabPools)
        {
            if (prefabPool.Contains(instance)) return prefabPool;
        }
        return null;
    }

    public Transform Spawn(Transform prefab)
    {
        return Spawn(prefab, Vector3.zero, Quaternion.identity);
    }

    public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
    {
        PrefabPool prefabPool = GetPrefabPool(prefab);
        if (prefabPool == null)
        {
            prefabPool = new PrefabPool(prefab);
            CreatePrefabPool(prefabPool);
        }
        Transform inst = prefabPool.Take(pos, rot);
        inst.parent = transform;
        inst.gameObject.SetActive(true);
        inst.gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
        return inst;
    }

    /// <summary>
    /// Spawns under parent, so the instance wakes (OnEnable) already in place.
    /// </summary>
    public Transform Spawn(Transform prefab, Transform parent)
    {
        PrefabPool prefabPool = GetPrefabPool(prefab);
        if (prefabPool == null)
        {
            prefabPool = new PrefabPool(prefab);
            CreatePrefabPool(prefabPool);
        }
        Transform inst = prefabPool.Take(Vector3.zero, Quaternion.identity);
        inst.parent = parent != null ? parent : transform;
        inst.gameObject.SetActive(true);
        inst.gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
        return inst;
    }

    public bool IsSpawned(Transform instance)
    {
        foreach (PrefabPool prefabPool in mPrefabPools)
        {
            if (prefabPool.spawned.Contains(instance)) return true;
        }
        return false;
    }

    /// <summary>
    /// Puts the instance away into the given prefab pool (the game names the pool it came from).
    /// </summary>
    public void Despawn(Transform instance, PrefabPool prefabPool)
    {
        if (instance == null) return;
        if (prefabPool == null) prefabPool = FindOwner(instance);
        if (prefabPool == null)
        {
            Debug.LogError("SpawnPool " + poolName + ": " + instance.name + " was not spawned by this pool.");
            return;
        }
        instance.gameObject.SendMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
        instance.gameObject.SetActive(false);
        prefabPool.Put(instance);
    }

    /// <summary>
    /// Despawns after seconds (at once when 0).
    /// </summary>
    public void Despawn(Transform instance, float seconds, PrefabPool prefabPool)
    {
        if (seconds <= 0f)
        {
            Despawn(instance, prefabPool);
            return;
        }
        StartCoroutine(DespawnLater(instance, seconds, prefabPool));
    }

    System.Collections.IEnumerator DespawnLater(Transform instance, float seconds, PrefabPool prefabPool)
    {
        yield return new WaitForSeconds(seconds);
        Despawn(instance, prefabPool);
    }

    /// <summary>
    /// The game's own overload: despawns into the pool; reparent puts the instance back under the
    /// pool's transform, deactivate switches it off (false leaves it active).
    /// </summary>
    public void Despawn(Transform instance, PrefabPool prefabPool, bool reparent, bool deactivate)
    {
        if (instance == null) return;
        if (prefabPool == null) prefabPool = FindOwner(instance);
        if (prefabPool == null)
        {
            Debug.LogError("SpawnPool " + poolName + ": " + instance.name + " was not spawned by this pool.");
            return;
        }
        instance.gameObject.SendMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
        if (reparent) instance.parent = transform;
        if (deactivate) instance.gameObject.SetActive(false);
        prefabPool.Put(instance);
    }

    public void DespawnAll()
    {
        foreach (PrefabPool prefabPool in mPrefabPools)
        {
            foreach (Transform inst in prefabPool.spawned.ToArray())
            {
                Despawn(inst, prefabPool);
            }
        }
    }
}
