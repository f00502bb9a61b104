using UnityEngine;

/// <summary>
/// A bull of a herd (BullGroup), taken from the "BullPool" pool. It starts running when its group
/// starts it and can be jumped on. It fills a box of g_HalfWidth either side, g_Height high and
/// g_HalfLength ahead and behind: a player falling onto its back bounces off it with the bull
/// award, one running into it is hurt as by an obstacle. Far behind the player it goes back to
/// its pool.
/// </summary>
public class BullObstacle : MonoBehaviour
{
	private const float g_HalfWidth = 0.6f;
	private const float g_Height = 1.5f;
	private const float g_HalfLength = 1.2f;
	private const float g_DespawnBehind = 20f;

	public bool IsActive;
	public bool bStartMove;
	public int spwanIndex;
	public GameModeSubwayRoad curOnSubWay;
	public float curDistanceFromPlayer;
	public eMoveForPlayer moveType;

	/// <summary>
	/// The guide effect shown on the bull to jump on next.
	/// </summary>
	public GameObject mGuideEffect;

	private Vector3 mForward;
	private float mSpeed;
	private float mStartMoveDistance;
	private bool mIsHit;

	/// <summary>
	/// Places the bull at pos, running along forward at speed; startMoveDistance is the distance
	/// from the player at which it starts. nIndex is its place in the herd.
	/// </summary>
	public void OnSpwan(Vector3 pos, Vector3 forward, float speed, float startMoveDistance, eMoveForPlayer eMoveType, TrackPiece onPieceWhenSpawn, int nIndex)
	{
		transform.position = pos;
		moveType = eMoveType;
		mForward = eMoveType == eMoveForPlayer.eMoveForPlayer_Reverse ? -forward : forward;
		mSpeed = speed;
		mStartMoveDistance = startMoveDistance;
		spwanIndex = nIndex;
		curOnSubWay = TrackPiece.GetChangeTrackState(transform, onPieceWhenSpawn);
		curDistanceFromPlayer = Vector3.Dot(pos - GamePlayer.SharedInstance.CachedTransform.position, GamePlayer.SharedInstance.currentDirection);
		IsActive = true;
		bStartMove = false;
		mIsHit = false;
		GuideEffectToggle(false);
	}

	/// <summary>
	/// Returns the bull to its pool.
	/// </summary>
	public void OnDespwan()
	{
		IsActive = false;
		bStartMove = false;
		SpawnPool pool = PoolManager.Pools["BullPool"];
		transform.parent = pool.transform;
		pool.Despawn(transform, pool._perPrefabPoolOptions[0]);
	}

	/// <summary>
	/// Shows or hides the guide effect on the bull.
	/// </summary>
	public void GuideEffectToggle(bool isShow)
	{
		if (mGuideEffect != null)
		{
			mGuideEffect.SetActive(isShow);
		}
	}

	void Update()
	{
		GameController controller = GameController.SharedInstance;
		GamePlayer player = GamePlayer.SharedInstance;
		if (!IsActive || !controller.IsGameStarted || controller.IsPaused || player.IsDead)
		{
			return;
		}
		Vector3 playerPos = player.CachedTransform.position;
		curDistanceFromPlayer = Vector3.Dot(transform.position - playerPos, player.currentDirection);
		if (!bStartMove && curDistanceFromPlayer <= mStartMoveDistance)
		{
			BullGroup group = BullMgr.GetBullGroup(transform);
			if (group != null)
			{
				group.OnStartMove();
			}
			bStartMove = true;
		}
		if (bStartMove)
		{
			transform.position += mForward * mSpeed * Time.deltaTime;
		}
		if (curDistanceFromPlayer < -g_DespawnBehind)
		{
			BullMgr.DespwanBull(this);
			return;
		}
		if (mIsHit)
		{
			return;
		}
		Vector3 pos = transform.position;
		if (Mathf.Abs(playerPos.x - pos.x) < g_HalfWidth + 0.4f && Mathf.Abs(playerPos.z - pos.z) < g_HalfLength + 0.4f
			&& playerPos.y < pos.y + g_Height)
		{
			mIsHit = true;
			player.MeetBull(this, playerPos.y >= pos.y + g_Height * 0.5f);
		}
	}
}
