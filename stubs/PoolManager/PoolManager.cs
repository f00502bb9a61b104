// Stand-in for PathologicalGames' PoolManager: the table of all SpawnPools by name. Each
// SpawnPool adds itself when it wakes and leaves when destroyed.
using System.Collections.Generic;

public static class PoolManager
{
    public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
}

/// <summary>
/// The pools by name; asking for a pool that does not exist throws, as in PoolManager.
/// </summary>
public class SpawnPoolsDict
{
    readonly Dictionary<string, SpawnPool> mPools = new Dictionary<string, SpawnPool>();

    public SpawnPool this[string key]
    {
        get
        {
            SpawnPool pool;
            if (mPools.TryGetValue(key, out pool)) return pool;
            throw new KeyNotFoundException("A Pool with the name '" + key + "' not found.");
        }
    }

    internal void Add(SpawnPool pool)
    {
        mPools[pool.poolName] = pool;
    }

    internal void Remove(SpawnPool pool)
    {
        SpawnPool current;
        if (mPools.TryGetValue(pool.poolName, out current) && current == pool) mPools.Remove(pool.poolName);
    }
}
