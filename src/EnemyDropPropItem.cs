/*
 * Drops at most one random pickup at the enemy's "Bip01" bone. DropPropItem rolls a number and
 * takes the first resurrect-drop config whose range contains it. CreateDropProp then provides an
 * instance of that prefab, loaded from Resources or taken from the preload track pools. A pickup
 * with MyBonusItem is marked as a created drop, placed at the bone facing the enemy's way, given a
 * ParabolaMove, and recorded in the player's drop list.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyDropPropItem : MonoBehaviour {

    private Transform mBipTrans;

    private static string g_PropPath = "NonPathModels/NewPickItem/";

    public void DropPropItem(int frequency)
    {
        if (mBipTrans == null)
        {
            // The bone is looked up once and cached for later drops.
            mBipTrans = AssetMgr.Instance.GetTransObj("Bip01", transform, false);
        }

        Dictionary<int, ResurrectDropConfigData> configs = LoadConfigMgr.Instance.mResurrectDropConfigData;
        int rate = 0;
        ResurrectDropConfigData config = null;
        GameObject dropObj = null;
        Vector3 dropPos = mBipTrans.position;
        MyBonusItem bonusItem = null;
        PackageTrackTransData dropData = null;

        // Random.Range with ints excludes its upper bound, so rate runs from 1 to 9999. With
        // ranges [1,5000] and [5001,9999], a roll of 4200 picks the first. If no range contains
        // the roll, nothing drops.
        rate = Random.Range(1, 10000);
        foreach (int key in configs.Keys)
        {
            config = configs[key];
            if (rate >= config.nMinRate && rate <= config.nMaxRate)
            {
                dropData = CreateDropProp(config.strResourcePropName);
                dropObj = dropData != null ? dropData.mTrans.gameObject : null;
                if (dropObj != null)
                {
                    bonusItem = dropObj.GetComponent<MyBonusItem>();
                    if (bonusItem != null)
                    {
                        bonusItem.mIsCreateDrop = true;
                        bonusItem.mPrefabPool = dropData.mPrefabPool;
                        bonusItem.mCanMoveTime = 0f;
                        dropObj.transform.position = dropPos;
                        dropObj.transform.forward = transform.forward;

                        ParabolaMove move = dropObj.GetComponent<ParabolaMove>();
                        if (move == null)
                        {
                            move = dropObj.AddComponent<ParabolaMove>();
                        }
                        move.enabled = true;
                        move.mMaxY = dropPos.y + 0.03f;

                        // The instance is stored together with its prefab pool, which stays null
                        // when it came from Resources.
                        GamePlayer.SharedInstance.mDropItems.Add(dropData);
                    }
                }
                // The loop stops at the first matching config, so one call drops at most one item.
                break;
            }
        }
    }

    private PackageTrackTransData CreateDropProp(string prefabName)
    {
        GameObject obj = null;
        PrefabPool prefabPool = null;

        // Without a PreLoadController the prefab is loaded and instantiated directly, leaving
        // prefabPool null.
        if (PreLoadController.Instance == null)
        {
            Object res = Resources.Load(g_PropPath + prefabName);
            if (res == null)
            {
                Debug.LogError("not find prop name = " + prefabName);
                return null;
            }
            obj = Instantiate(res) as GameObject;
        }
        else
        {
            // Names containing prop_Coinprefab go to the coin pool and all others to the drop
            // pool, the pools MyBonusItem.SetItemActive returns them to.
            eSaveRoadState state = prefabName.Contains("prop_Coinprefab") ? eSaveRoadState.eSaveRoadState_Coin : eSaveRoadState.eSaveRoadState_Drop;
            // An index of -1 means the prefab is not yet pooled, so it is added to the pool on
            // demand.
            int index = PreLoadTrackBuilder.GetPoolPrefabIndex(state, prefabName);
            if (index == -1)
            {
                index = PreLoadTrackBuilder.AddPrefabToPool(state, prefabName);
            }
            obj = PreLoadTrackBuilder.OnSwapPrefab(state, index, null, ref prefabPool).gameObject;
        }

        // Every drop is shrunk to 0.4 of unit scale, whichever way it was created.
        obj.transform.localScale = Vector3.one * 0.4f;

        return new PackageTrackTransData() { mTrans = obj.transform, mPrefabPool = prefabPool };
    }
}
