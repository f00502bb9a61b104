using UnityEngine;

/// <summary>
/// The prize left behind when the endless-run boss dies.
/// </summary>
public class BossPrizeController : MonoBehaviour
{
	public void showPrize()
	{
		throw new System.NotImplementedException();
	}

	public void clearPrize()
	{
		throw new System.NotImplementedException();
	}
}
