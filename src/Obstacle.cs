using UnityEngine;

/// <summary>
/// An obstacle on a track piece; one added at runtime starts with mIsInit false and the saved type.
/// </summary>
public class Obstacle : MonoBehaviour
{
    public ObstacleTypeItem obstacleTypeChoose;
    public bool mIsInit;
}
