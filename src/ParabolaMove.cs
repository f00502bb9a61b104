using UnityEngine;

/// <summary>
/// Moves a dropped pickup along an arc whose top is at height mMaxY.
/// </summary>
public class ParabolaMove : MonoBehaviour
{
	public float mMaxY;
}
