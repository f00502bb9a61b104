/*
 * Holds a prop function type, Max by default, and fTimeliness.
 */
using UnityEngine;

public class PlayerBuffData
{
	public ePropFuctionType functionType = ePropFuctionType.ePropFuctionType_Max;
	public float fTimeliness;
}
