/*
 * PVP level entry that pairs a level number with the experience it needs.
 */
using UnityEngine;

public class PVPLevel
{
	public int iLevel;
	public int expNeed;
}
