using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Checks the obstacles placed on a track piece against the player each frame. The player fills
/// a box of g_PlayerHalfWidth either side, from the feet up g_PlayerHeight (g_SlideHeight while
/// sliding); where it meets an obstacle's box the obstacle hits once: boost and a moment
/// untouchable pass through, a shield takes the hit, a block kills and the others crash.
/// </summary>
public class ObstacleDection : MonoBehaviour
{
    private const float g_PlayerHalfWidth = 0.4f;
    private const float g_PlayerHeight = 1.8f;
    private const float g_SlideHeight = 0.8f;

    private List<Obstacle> mObstacles = new List<Obstacle>();

    public void ExcuteObstacleDection(List<PackageTrackTransData> obstacleDatas)
    {
        mObstacles.Clear();
        foreach (PackageTrackTransData data in obstacleDatas)
        {
            Obstacle obstacle = data.mTrans.GetComponent<Obstacle>();
            obstacle.mIsHit = false;
            obstacle.mIsInit = true;
            mObstacles.Add(obstacle);
        }
    }

    void Update()
    {
        GamePlayer player = GamePlayer.SharedInstance;
        GameController controller = GameController.SharedInstance;
        if (player == null || !controller.IsGameStarted || controller.IsPaused || player.IsDead)
        {
            return;
        }
        Vector3 pos = player.CachedTransform.position;
        float height = player.IsSliding ? g_SlideHeight : g_PlayerHeight;
        Bounds playerBounds = new Bounds(pos + Vector3.up * (height * 0.5f), new Vector3(g_PlayerHalfWidth * 2f, height, g_PlayerHalfWidth * 2f));
        foreach (Obstacle obstacle in mObstacles)
        {
            // A zero box (a bull driver, which only starts a herd) hits nothing.
            if (obstacle.mIsHit || obstacle.mSize == Vector3.zero || !obstacle.gameObject.activeInHierarchy)
            {
                continue;
            }
            if (!obstacle.bounds.Intersects(playerBounds))
            {
                continue;
            }
            obstacle.mIsHit = true;
            HitPlayer(player, obstacle);
            if (player.IsDead)
            {
                return;
            }
        }
    }

    private void HitPlayer(GamePlayer player, Obstacle obstacle)
    {
        if (player.HasBoost || player.HasInvincibility)
        {
            return;
        }
        if (player.HasShield)
        {
            player.HurtShield(1);
            return;
        }
        if (obstacle.obstacleTypeChoose == ObstacleTypeItem.Block)
        {
            player.Kill(DeathTypes.Wheel, obstacle.name, true);
        }
        else
        {
            player.Crash(obstacle.mDamage, true);
        }
    }
}
