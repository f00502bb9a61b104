using UnityEngine;
using System;
using System.Collections;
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
		NGUITools.SetActive(gameObject, true);
		StartCoroutine(MoveSelect(items, endIndex, endCallBack, moveNextCallBack));
	}

	/// <summary>
	/// Two rounds over all items, then on to endIndex, each step a little slower than the last.
	/// </summary>
	private IEnumerator MoveSelect(List<BossLotteryItem> items, int endIndex, Action<int> endCallBack, Action<int> moveNextCallBack)
	{
		int steps = items.Count * 2 + endIndex;
		float wait = 0.05f;
		for (int i = 0; i <= steps; i++)
		{
			int index = i % items.Count;
			transform.position = items[index].transform.position;
			if (moveNextCallBack != null)
			{
				moveNextCallBack(index);
			}
			yield return new WaitForSeconds(wait);
			wait += 0.01f;
		}
		if (endCallBack != null)
		{
			endCallBack(endIndex);
		}
	}

	public void Close()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
