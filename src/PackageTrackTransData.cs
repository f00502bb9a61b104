using UnityEngine;

/// <summary>
/// One placed instance on a track piece and the pool it goes back to (null when not pooled).
/// </summary>
public class PackageTrackTransData
{
    public Transform mTrans;
    public PrefabPool mPrefabPool;
}
