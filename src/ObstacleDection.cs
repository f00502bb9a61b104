using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sets up the obstacles placed on a track piece.
/// </summary>
public class ObstacleDection : MonoBehaviour
{
    public void ExcuteObstacleDection(List<PackageTrackTransData> obstacleDatas)
    {
        throw new System.NotImplementedException();
    }
}
