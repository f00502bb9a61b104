using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes and pools the boss's items (BossItemBase) by id. BossWeaponController makes the weapons
/// (BossSkill ids), BossPropController the props (BOSS_PROPS ids).
/// </summary>
public class BossFactory : MonoBehaviour
{
	protected List<BossItemBase> mItems = new List<BossItemBase>();

	/// <summary>
	/// Takes an item for id (from the pool or a new one) at pos, and gives it val and this
	/// factory through SetData.
	/// </summary>
	public BossItemBase CreatItem(Vector3 pos, int val, int id)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns an item to the pool: it is reset and hidden.
	/// </summary>
	public void DeleteItem(BossItemBase item)
	{
		mItems.Remove(item);
		item.OnRecycle();
		NGUITools.SetActive(item.gameObject, false);
	}

	public void ClearAllItems()
	{
		List<BossItemBase> kItems = new List<BossItemBase>(mItems);
		foreach (BossItemBase kItem in kItems)
		{
			DeleteItem(kItem);
		}
	}
}
