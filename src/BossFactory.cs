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
	/// One prefab per item id (the prefab's own id field).
	/// </summary>
	public List<BossItemBase> mItemPrefabs = new List<BossItemBase>();

	/// <summary>
	/// Takes an item for id (from the pool or a new one) at pos, and gives it val and this
	/// factory through SetData. Null when no prefab has the id.
	/// </summary>
	public BossItemBase CreatItem(Vector3 pos, int val, int id)
	{
		BossItemBase item = null;
		// The pool is the factory's hidden children.
		foreach (BossItemBase kItem in GetComponentsInChildren<BossItemBase>(true))
		{
			if (kItem.id == id && !kItem.gameObject.activeSelf && !mItems.Contains(kItem))
			{
				item = kItem;
				break;
			}
		}
		if (item == null)
		{
			BossItemBase prefab = mItemPrefabs.Find(delegate(BossItemBase p) { return p.id == id; });
			if (prefab == null)
			{
				Debug.LogError("There is no boss item of id " + id);
				return null;
			}
			item = (Instantiate(prefab.gameObject) as GameObject).GetComponent<BossItemBase>();
			item.transform.parent = transform;
		}
		NGUITools.SetActive(item.gameObject, true);
		item.transform.position = pos;
		item.transform.rotation = Quaternion.identity;
		item.transform.localScale = Vector3.one;
		item.SetData(val, this, id);
		mItems.Add(item);
		return item;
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
