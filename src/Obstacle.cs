using UnityEngine;

/// <summary>
/// An obstacle on a track piece; one added at runtime starts with mIsInit false and the saved type.
/// mCenter and mSize are the box it fills around its position: a low one is jumped over, a high
/// one slid under, a block kills. mIsHit keeps one pass from hitting twice.
/// </summary>
public class Obstacle : MonoBehaviour
{
    public ObstacleTypeItem obstacleTypeChoose;
    public bool mIsInit;
    /// <summary>
    /// Health a low or high obstacle takes (100 a heart).
    /// </summary>
    public int mDamage = 100;
    public bool mIsHit;
    public Vector3 mCenter = new Vector3(0f, 0.5f, 0f);
    public Vector3 mSize = Vector3.one;

    public Bounds bounds
    {
        get { return new Bounds(transform.position + mCenter, mSize); }
    }
}
