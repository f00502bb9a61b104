// Stand-in for PathologicalGames' PrefabPool: the instances of one prefab in a SpawnPool, those
// in use (spawned) and those put away (despawned, inactive) for reuse.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PrefabPool
{
    public Transform prefab;
    public int preloadAmount = 1;

    internal SpawnPool spawnPool;
    internal readonly List<Transform> spawned = new List<Transform>();
    internal readonly List<Transform> despawned = new List<Transform>();

    public PrefabPool() { }

    public PrefabPool(Transform prefab)
    {
        this.prefab = prefab;
    }

    internal bool Contains(Transform t)
    {
        return spawned.Contains(t) || despawned.Contains(t);
    }

    internal void Preload()
    {
        while (spawned.Count + despawned.Count < preloadAmount)
        {
            Transform inst = Instantiate();
            inst.gameObject.SetActive(false);
            despawned.Add(inst);
        }
    }

    internal Transform Take(Vector3 pos, Quaternion rot)
    {
        Transform inst;
        if (despawned.Count > 0)
        {
            inst = despawned[0];
            despawned.RemoveAt(0);
        }
        else
        {
            inst = Instantiate();
        }
        spawned.Add(inst);
        inst.position = pos;
        inst.rotation = rot;
        return inst;
    }

    internal void Put(Transform inst)
    {
        spawned.Remove(inst);
        if (!despawned.Contains(inst)) despawned.Add(inst);
    }

    Transform Instantiate()
    {
        GameObject go = Object.Instantiate(prefab.gameObject) as GameObject;
        Transform inst = go.transform;
        inst.name = prefab.name + (spawned.Count + despawned.Count + 1).ToString("000");
        inst.parent = spawnPool.transform;
        return inst;
    }
}
