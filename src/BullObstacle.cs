using UnityEngine;

/// <summary>
/// A bull of a herd (BullGroup), taken from the "BullPool" pool. It starts running when its group
/// starts it and can be jumped on.
/// </summary>
public class BullObstacle : MonoBehaviour
{
	public bool IsActive;
	public bool bStartMove;
	public int spwanIndex;
	public GameModeSubwayRoad curOnSubWay;
	public float curDistanceFromPlayer;
	public eMoveForPlayer moveType;

	/// <summary>
	/// Places the bull at pos, running along forward at speed; startMoveDistance is the distance
	/// from the player at which it starts. nIndex is its place in the herd.
	/// </summary>
	public void OnSpwan(Vector3 pos, Vector3 forward, float speed, float startMoveDistance, eMoveForPlayer eMoveType, TrackPiece onPieceWhenSpawn, int nIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns the bull to its pool.
	/// </summary>
	public void OnDespwan()
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Shows or hides the guide effect on the bull.
	/// </summary>
	public void GuideEffectToggle(bool isShow)
	{
		throw new System.NotImplementedException();
	}
}
