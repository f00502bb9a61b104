/*
 * A pooled parent that lays out one group of bulls and later removes them. OnSpwan spawns each
 * bull through BullMgr and parents it here, which is the link BullMgr.GetBullGroup follows back
 * from a bull. OnStartMove flags every child bull to start moving, and DespwanBull defers each
 * bull's own despawn to the end of the frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BullGroup : MonoBehaviour
{
    private const float startMoveDistanceFromPlayer = 30;
    private bool bIsQuit = false;
    [HideInInspector]
    public float distanceBetweenBulls = 5.0f;
    	
	public void OnStartMove ()
	{
        int childMaxCount = this.transform.childCount;
        BullObstacle bullObstacle;
        for (int i = 0; i < childMaxCount; i++ )
        {
            bullObstacle = this.transform.GetChild(i).GetComponent<BullObstacle>();
            if (bullObstacle != null)
            {
                bullObstacle.bStartMove = true;
            }
        }
	}

    Transform playerTrans
    {
        get 
        {
            return GamePlayer.SharedInstance.transform;
        }
    }

    public void OnSpwan(Vector3 pos,
                        int spwanCount, 
                        float bullSpeed, 
                        eMoveForPlayer moveType,
                        float disBetweenBull,
                        TrackPiece OnPieceWhenSpawn)
    {
        Vector3 toTargetForwardPos = Vector3.zero;
        Vector3 toTargetRightPos = Vector3.zero;
        distanceBetweenBulls = disBetweenBull;

        //用玩家的前进方向来当作牛群的前进方向,而不是使用牛的方向
        Vector3 forward = Vector3.zero;
        forward = GamePlayer.SharedInstance.currentDirection;
        GameModeSubwayRoad _subway = TrackPiece.GetChangeTrackState(this.transform, OnPieceWhenSpawn);
        // A single bull sits exactly at pos with index 0 and no sideways shift.
        if (spwanCount == 1)
        {
            Transform childTrans = BullMgr.SpawnBull(pos, bullSpeed, moveType, OnPieceWhenSpawn, 0);
            if (childTrans != null)
                childTrans.parent = this.transform;
        }
        else
        {
            for (int i = 0; i < spwanCount; i++)
            {
                // Bull i is placed i spacings along the player's heading; with a spacing of 5,
                // bull 2 sits 10 units ahead of pos.
                toTargetForwardPos = forward.normalized * disBetweenBull * i;
                // Integer Random.Range excludes its upper bound, so the shift is -1, 0 or 1 lane
                // along the player's right.
                toTargetRightPos = Random.Range(-1, 2) * playerTrans.right * TrackPiece.LaneWidth;//牛的横向偏移范围为一个车道

                Transform childTrans = BullMgr.SpawnBull(pos + toTargetForwardPos + toTargetRightPos, 
                                                         bullSpeed, 
                                                         moveType, 
                                                         OnPieceWhenSpawn, 
                                                         i);
                if (childTrans != null)
                    childTrans.parent = this.transform;
            }
        }
    }

    public void DespwanBull(BullObstacle bull)
    {
        // Skips bulls that are already inactive, and any call made after OnApplicationQuit has
        // run.
        if (!bIsQuit && bull.IsActive)
        {
            StartCoroutine(WaitForOneFrameDespwan(bull));
        }   
    }

    IEnumerator WaitForOneFrameDespwan (BullObstacle bull) 
    {
        // The despawn waits until the end of the frame instead of running inside the caller.
        yield return new WaitForEndOfFrame();

        bull.OnDespwan();
    }

    void OnApplicationQuit()
    {
        bIsQuit = true;
    }
}
