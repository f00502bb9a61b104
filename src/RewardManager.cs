/*
 * Keeps pending celebration rewards in one static list per mystery-box type, shared across the
 * program. AddReward appends to the list for a type. For mystery-box rewards it first replaces the
 * caller's type with one chosen by game mode, and replaces the reward with a copy whose contents
 * are rolled from config. getDataByIndex and getPrizeCountById read these lists, and ClearReward
 * empties one of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RewardManager {
	/// <summary>
	/// Created on the first AddReward; readers treat a null map or a missing key as empty.
	/// </summary>
	private static Dictionary<Mystery_Box_Prop.MYSTERY_BOX_TYPE, List<CelebrationReward>> to_unlock_list_prize;

	public static void ClearReward(Mystery_Box_Prop.MYSTERY_BOX_TYPE type = Mystery_Box_Prop.MYSTERY_BOX_TYPE.cached_normal_box) {
		if (to_unlock_list_prize != null && to_unlock_list_prize.ContainsKey (type)) {
			// Empties the list but keeps its key, so the count for that type reads 0 afterwards.
			to_unlock_list_prize [type].Clear ();
		}
	}

	public static void AddReward(CelebrationReward data, Mystery_Box_Prop.MYSTERY_BOX_TYPE type = Mystery_Box_Prop.MYSTERY_BOX_TYPE.cached_normal_box) {
		if(to_unlock_list_prize == null){
			to_unlock_list_prize = new Dictionary<Mystery_Box_Prop.MYSTERY_BOX_TYPE, List<CelebrationReward>>();
		}
		if(data.orgin == CelebrationRewardOrigin.MysteryBox){
			// The passed type is ignored for mystery-box rewards: Fuben mode files them under
			// cached_fuben_box, and every other mode under cached_normal_box.
			type = (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Fuben) ? Mystery_Box_Prop.MYSTERY_BOX_TYPE.cached_fuben_box : Mystery_Box_Prop.MYSTERY_BOX_TYPE.cached_normal_box;
			data = rollMysteryBoxPrize(data, type);
		}
		
		if(to_unlock_list_prize.ContainsKey(type)){
			to_unlock_list_prize[type].Add(data);
		}else{
			List<CelebrationReward> temp_list = new List<CelebrationReward>();
			temp_list.Add(data);
			to_unlock_list_prize.Add(type, temp_list);
		}
	}

	private static CelebrationReward rollMysteryBoxPrize(CelebrationReward src, Mystery_Box_Prop.MYSTERY_BOX_TYPE type = Mystery_Box_Prop.MYSTERY_BOX_TYPE.cached_normal_box) {
		CelebrationReward clone = new CelebrationReward ();
		clone.orgin = src.orgin;
		if(!LoadConfigMgr.Instance.mMysteryBoxPropData.ContainsKey(type)){
			Debug.LogError("There is not config for the mystery box prop id of " + (int)type + "!!!!!!!!!!");
			return null;
		}
		Mystery_Box_Prop prop = LoadConfigMgr.Instance.mMysteryBoxPropData[type];
		// The roll is 0 to 9999 inclusive and is matched against inclusive startNum..endNum
		// ranges; with ranges 0-4999 and 5000-9999, a roll of 4200 picks index 0.
		int ret = UnityEngine.Random.Range(0, 10000);
		bool found_prop = false;
		// The props, nums, models, infos and itemTypes arrays are read at the same index, so each
		// needs at least items.Length entries; if ranges overlap, the last match wins.
		for(int i=0; i<prop.items.Length; ++i){
			if(ret >= prop.props[i].startNum && ret <= prop.props[i].endNum){
				clone.amount = prop.nums[i];
				clone.model = prop.models[i];
				clone.infos = prop.infos[i];
				clone.id = prop.items[i];
				clone.itemtype = prop.itemTypes[i];
				found_prop = true;
			}
		}
		// With no matching range, the clone keeps only its origin and default fields but is still
		// returned.
		if(!found_prop){
			UnityEngine.Debug.LogError("the Prop of the MysteryBox config is wrong.");
		}
		return clone;
	}

	public static CelebrationReward getDataByIndex(int index, Mystery_Box_Prop.MYSTERY_BOX_TYPE type = Mystery_Box_Prop.MYSTERY_BOX_TYPE.cached_normal_box) {
		if (to_unlock_list_prize == null || !to_unlock_list_prize.ContainsKey(type) || to_unlock_list_prize [type].Count <= index) {
			return null;
		}
		return to_unlock_list_prize [type] [index];
	}

	public static int getPrizeCountById(Mystery_Box_Prop.MYSTERY_BOX_TYPE type = Mystery_Box_Prop.MYSTERY_BOX_TYPE.cached_normal_box) {
		if (to_unlock_list_prize == null || !to_unlock_list_prize.ContainsKey(type)) {
			return 0;
		}
		return to_unlock_list_prize [type].Count;
	}
}

public class CelebrationReward {
	public CelebrationRewardOrigin orgin;
	public string model;
	public string infos;
    public int itemtype;
	public int amount;
	public int id;
}
