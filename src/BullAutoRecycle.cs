/*
 * Despawns the linked bull through BullMgr once its renderer is no longer seen by any camera.
 */
using UnityEngine;

public class BullAutoRecycle : MonoBehaviour
{
    [SerializeField]
    private BullObstacle DespwanChacheTran;
	void OnBecameInvisible()
	{
		BullMgr.DespwanBull (DespwanChacheTran);
	}
}
