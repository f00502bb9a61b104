/*
 * A marker on a track piece that turns into a bull group. When it is enabled outside the obstacle
 * pool, it waits until the end of the frame and then asks BullMgr to spawn groupCount bulls at its
 * own position, distanceBetweenBull apart.
 */
using UnityEngine;
using System.Collections;

public class BullDriver : MonoBehaviour
{
    private Transform groupChache;

    private TrackPiece OnPieceWhenSpawn;

    [SerializeField]
    private int groupCount = 3;

    [SerializeField]
    private float distanceBetweenBull = 5.0f;   //相邻牛间的距离

    [SerializeField]
    private eMoveForPlayer moveType;

    void OnEnable()
    {
        // An instance still parented under the obstacle pool is a pooled copy rather than a placed
        // one, so it spawns nothing.
        if (transform.parent != null && transform.parent.name.Contains("ObstaclePool"))   //预设生成
            return;
        StartCoroutine(delaySpwan());
    }

	IEnumerator delaySpwan()
	{
		yield return new WaitForEndOfFrame();
        if (GameController.SharedInstance != null
            && GameController.SharedInstance.IsGameStarted
            && !GameController.SharedInstance.IsBossingInEndless)
        {
            // Spawning happens only after the game has started and never during an endless boss
            // fight; the parent's TrackPiece goes along to every bull.
            OnPieceWhenSpawn = transform.parent.GetComponent<TrackPiece>();
            BullMgr.SpwanBullGroup(transform.position,
                                    groupCount,
                                    moveType,
                                    distanceBetweenBull,
                                    OnPieceWhenSpawn);
        }
	}
}
