using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The selector that runs over the boss prize boxes and stops on the drawn one.
/// </summary>
public class MoveLotterySelect : MonoBehaviour
{
	/// <summary>
	/// Moves over items, calling moveNextCallBack with each index it passes, and stops on
	/// endIndex, then calls endCallBack with it.
	/// </summary>
	public void StartLottery(List<BossLotteryItem> items, int endIndex, Action<int> endCallBack, Action<int> moveNextCallBack)
	{
		throw new System.NotImplementedException();
	}

	public void Close()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
