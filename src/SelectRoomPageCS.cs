using UnityEngine;

/// <summary>
/// The room select page of PVP; isForce is set while its guide forces the player through the
/// lottery.
/// </summary>
public class SelectRoomPageCS : MonoBehaviour
{
    public static bool isForce = false;
}
