/*
 * A static hub for spawning and cleaning up bulls. Bulls come from BullPool and groups from
 * BullGroupPool, each using the pool's first prefab. A bull's parent transform is its group, and
 * every group lookup, next-bull search and despawn goes through that link. SpwanBullGroup is the
 * entry point from track markers, DespwanBull the entry point from per-bull recycling, and
 * ClearBullByDistance sweeps groups near the player. It also drives the bull tutorial arrows and
 * the run camera's follow distance and height.
 */
using UnityEngine;

public class BullMgr
{
    private static GamePlayer gamePlayer
    {
        get { return GamePlayer.SharedInstance; }
    }

    public const float RelativeSpeedBetweenBull = 10;

    public static Transform SpawnBull(Vector3 spwanPos,
                                      float bullSpeed,
                                      eMoveForPlayer moveType,
                                      TrackPiece onPieceWhenSpawn,
                                      int nIndex)
    {
        // Looks the pool up by name on each call and takes its first per-prefab option as the bull
        // prefab.
        SpawnPool pool = PoolManager.Pools["BullPool"];

        Transform tChildBull = pool.Spawn(pool._perPrefabPoolOptions[0].prefab,
                             spwanPos,
                             Quaternion.identity);

        //注意顺序
        if (tChildBull != null)
        {
            // OnSpwan runs only after the pooled instance is placed; it receives the player's
            // forward as heading and the index that GetBullByIndex later searches for.
            BullObstacle bullOb = tChildBull.GetComponent<BullObstacle>();

			if (bullOb != null)
            {
                bullOb.OnSpwan(spwanPos, 
                               gamePlayer.transform.forward, 
                               bullSpeed,
                               30f,
                               moveType,
                               onPieceWhenSpawn,
                               nIndex);
            }
        }

        return tChildBull;
    }

    /// <summary>
    /// The bull must have a parent; if that parent has no BullGroup, nothing happens.
    /// </summary>
    public static void DespwanBull(BullObstacle bull)
    {
        BullGroup bulls = GetBullGroup(bull.transform); 
        if (bulls != null)
        {
            bulls.DespwanBull(bull);
        }
    }

    /// <summary>
    /// Spwans the bull.
    /// num根据障碍物来得到的
    /// </summary>
    /// <returns>The bull.</returns>
    /// <param name="pos">Position.</param>
    public static Transform SpwanBullGroup(Vector3 pos, 
                                           int spwanCount, 
                                           eMoveForPlayer moveType,
                                           float disBetweenBull,
                                           TrackPiece OnPieceWhenSpawn)
    {
        //这样计算速度，可以保证牛进入功能区时和主角速度一致
        float dBullSpeedCalByPlayerSpeed = gamePlayer.PlayerMagnitude - 5.0f < 0 
                                          ? 5.0f
                                          : gamePlayer.PlayerMagnitude - 5.0f;

        SpawnPool pool = PoolManager.Pools["BullGroupPool"];

        // Bulls are laid out only when the spawned group carries a BullGroup.
        Transform tGroup = pool.Spawn(pool._perPrefabPoolOptions[0].prefab);

        BullGroup bulls = tGroup.GetComponent<BullGroup>();

        if (bulls != null)
        {
            bulls.OnSpwan(pos, spwanCount, dBullSpeedCalByPlayerSpeed, moveType, disBetweenBull, OnPieceWhenSpawn);
        }

        return tGroup;
    }

    public static void DespwanBullGroup(Transform group)
    {
        SpawnPool pool = PoolManager.Pools["BullGroupPool"];
        if(pool != null)
            pool.Despawn(group, 0.0f, pool._perPrefabPoolOptions[0]);
        else
        {
            Debug.LogError("pool not find !");
        }
    }

    public static void DespwanAllResources()
    {
        SpawnPool pool = PoolManager.Pools["BullGroupPool"];
        pool.DespawnAll();
    }

    public static BullGroup GetBullGroup(Transform bullTrans)
    {
        return bullTrans.parent.GetComponent<BullGroup>();
    }

    #region 

    /// <summary>
    /// Clears the bull by distance.
    /// </summary>
    /// <param name="distance">Distance.</param>
    /// <param name="bIsFlyOut">If set to <c>true</c> b is fly out.</param>
    public static void ClearBullByDistance(float distance, bool bIsFlyOut)
    {
        SpawnPool pool = PoolManager.Pools["BullGroupPool"];

        int iBullCount = pool.transform.childCount;

        // Walks every child of the group pool's transform. A group counts as near when its closest
        // bull is within distance, and then all of its bulls are flown out or despawned.
        for (int i = 0; i < iBullCount; i++)
        {
            Transform groupTran = pool.transform.GetChild(i);
            if (groupTran != null && GetMinDistanceFromPlayer(groupTran) < distance)
            {
                DespwanGroupChild(groupTran ,bIsFlyOut);
            }
        }
    }

    #endregion

    /// <summary>
    /// 引导时判断下一条牛与当前牛所在赛道，跳出箭头
    /// </summary>
    /// <param name="CurOnbull"></param>
    public static void GuideNextBull(BullObstacle CurOnbull)
    {
        // Looks for the bull spawned right after this one in the same group; nothing happens when
        // there is none or when the mode is not Subway.
        int nCurIndex = CurOnbull.spwanIndex;
        BullObstacle bullOb = GetBullByIndex(nCurIndex + 1, CurOnbull.transform);

        if(bullOb != null)
        {
            GameController mGameController = GameController.SharedInstance;
            if(mGameController.CurrentGameMode == GameMode.Subway)
            {
                // In the same lane, no arrow is shown. From Left or Right, any other lane makes
                // the arrow point inward; from Middle, it points toward the bull's side.
                if(mGameController.CurrentPlayerAimLocation == bullOb.curOnSubWay)
                {
                    
                }
                else if(mGameController.CurrentPlayerAimLocation == GameModeSubwayRoad.Left)
                {
                    if(bullOb.curOnSubWay != GameModeSubwayRoad.Left)
                    {
                        IngameUIMgr.Instance.mTurorialUI.BullTip(TouchDirection.eRight, 0.1f);
                    }
                }
                else if(mGameController.CurrentPlayerAimLocation == GameModeSubwayRoad.Right)
                {
                    if(bullOb.curOnSubWay != GameModeSubwayRoad.Right)
                    {
                        IngameUIMgr.Instance.mTurorialUI.BullTip(TouchDirection.eLeft, 0.1f);
                    }
                }
                else if(mGameController.CurrentPlayerAimLocation == GameModeSubwayRoad.Middle)
                {
                    if(bullOb.curOnSubWay == GameModeSubwayRoad.Left)
                    {
                        IngameUIMgr.Instance.mTurorialUI.BullTip(TouchDirection.eLeft, 0.1f);
                    }
                    else if(bullOb.curOnSubWay == GameModeSubwayRoad.Right)
                    {
                        IngameUIMgr.Instance.mTurorialUI.BullTip(TouchDirection.eRight, 0.1f);
                    }
                }
            }
        }
    }

    public static BullObstacle GetBullByIndex(int nIndex, Transform bullRans)
    {
        BullGroup group = GetBullGroup(bullRans);
        // A linear search through the group's children that returns the first bull with the
        // matching spawn index, or null.
        for (int i = 0; i < group.transform.childCount; i++)
        {
            BullObstacle bullOb = group.transform.GetChild(i).GetComponent<BullObstacle>();
            if(bullOb != null && bullOb.spwanIndex == nIndex)
            {
                return bullOb;
            }
        }
        return null;
    }

    static float GetMinDistanceFromPlayer(Transform group)
    {
        int iChildCount = group.childCount;

        Transform tChild;
        // Starts from 10000, so an empty group reports 10000 and is cleared only when a larger
        // distance is given. Every child must carry a BullObstacle.
        float dDistance, dMinimumDistance = 10000;

        for (int i = 0; i < iChildCount; i++)
        {
            tChild = group.GetChild(i);
            dDistance = tChild.GetComponent<BullObstacle>().curDistanceFromPlayer;
            if(dMinimumDistance > dDistance)
            {
                dMinimumDistance = dDistance;
            }
        }
        return dMinimumDistance;
    }

    static void DespwanGroupChild(Transform groupTran, bool bIsFlyOut)
    {
        GamePlayer _player = GamePlayer.SharedInstance;

        int iChildCount = groupTran.childCount;

        Transform tChildTran;

        for (int i = 0; i < iChildCount; i++)
        {
            tChildTran = groupTran.GetChild(i);

            // Fly-out adds a TargetFlyOut when one is absent, so every child can be launched along
            // the player's heading.
            if (bIsFlyOut)
            {
                TargetFlyOut tFO = tChildTran.GetComponent<TargetFlyOut>();
                if(tFO != null)
                {
                    tFO.StartFly(_player.currentDirection, 
                        5.0f, 
                        Vector3.zero);
                }
                else
                {
                    tFO = tChildTran.gameObject.AddComponent<TargetFlyOut>();
                    tFO.StartFly(
                        _player.currentDirection, 
                        5.0f,
                        Vector3.zero);
                }
            }
            else
            {
                // Otherwise each bull goes through the deferred despawn of its group.
                BullObstacle bo = tChildTran.GetComponent<BullObstacle>();
                DespwanBull(bo);
            }
        }
    }

    public static void CameraAnim(float followDis, float height)
    {
        // Overrides the run camera's follow settings; ResetCamera puts back 6.0 and 0.7.
        GameCamera.SharedInstance.RunFollowDistance = followDis;
        GameCamera.SharedInstance.RunFollowHeight = height;

    }

	public static void ResetCamera()
    {  
        GameCamera.SharedInstance.RunFollowDistance = 6.0f;
        GameCamera.SharedInstance.RunFollowHeight = 0.7f;
    }

    public static bool IsGuiding = false;           //是否处于牛的引导模式
    public const int const_Max_Guide_Count = 6;     //牛引导模式出现最大次数
    public static int s_CurGuide_Count = 0;         //牛引导模式当前出现次数
}
