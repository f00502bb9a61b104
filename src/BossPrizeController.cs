using UnityEngine;

/// <summary>
/// The prize left behind when the endless-run boss dies.
/// </summary>
public class BossPrizeController : MonoBehaviour
{
	/// <summary>
	/// The prize shown where the player is when the boss dies.
	/// </summary>
	public GameObject mPrizeModel;

	/// <summary>
	/// The item (ItemData id) and number the prize gives.
	/// </summary>
	public int mPrizeItemId;
	public int mPrizeNum;

	/// <summary>
	/// Shows the prize at the player and gives it.
	/// </summary>
	public void showPrize()
	{
		mPrizeModel.transform.position = GamePlayer.SharedInstance.transform.position;
		NGUITools.SetActive(mPrizeModel, true);
		GameProfile.SharedInstance.Player.CommonAddAwardItem(PrizeGoodsType.PrizeGoods_Item, mPrizeItemId, mPrizeNum, string.Empty);
		GameProfile.SharedInstance.Serialize();
	}

	public void clearPrize()
	{
		NGUITools.SetActive(mPrizeModel, false);
	}
}
