/*
 * Plain data pair of an item type and a count for one reward row.
 */
using UnityEngine;

public class GetThingInfoData {
	public GetThingsItemType type;
	public int count;
}
