/*
 * Unlocks a character along one of two paths. When the player already holds enough of the cost
 * currency, PayAndUnlock runs at once. Otherwise a SkyNet product covering the shortfall is
 * bought, and the success handler records it before running PayAndUnlock. The character and both
 * callbacks are held in fields from the request until Finish clears them and runs at most one
 * callback.
 */
using System;
using UnityEngine;

/// <summary>
/// Buys a locked (or only limited) character for good: paid from the player's coins or diamonds
/// (the character's unlockCostType) when there are enough, otherwise the missing amount is bought
/// through SkyNet first.
/// </summary>
public class RolePurchaseUtil
{
    private static RolePurchaseUtil mInstance = null;

    public static RolePurchaseUtil Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new RolePurchaseUtil();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Held from unlockCharacter until Finish, so the purchase reply, which arrives later, knows
    /// which character and callbacks to use.
    /// </summary>
    private CharacterStats mBuyingStats;
    private Action mOnSuccess;
    private Action mOnFailed;

    /// <summary>
    /// onCancel runs when the character cannot be bought (it has no price).
    /// </summary>
    public void unlockCharacter(CharacterStats stats, Action onSuccess, Action onFailed, Action onCancel)
    {
        if (stats == null || stats.unlockCost <= 0)
        {
            if (onCancel != null)
            {
                onCancel();
            }
            return;
        }

        mBuyingStats = stats;
        mOnSuccess = onSuccess;
        mOnFailed = onFailed;

        eItemType costType = GetCostType(stats);
        // Shortfall in the cost currency: a cost of 500 coins with 320 held gives 180 to buy, and
        // zero or less means the player can pay now.
        int differNum = stats.unlockCost - GetMoney(costType);
        if (differNum <= 0)
        {
            PayAndUnlock();
        }
        else
        {
            SkyNetSDKController.PurchaseSuccessEvent += OnPurchaseSuccess;
            SkyNetSDKController.PurchaseFailedEvent += OnPurchaseFailed;
            // The shop item is picked by currency and shortfall, and the reply comes through the
            // two handlers hooked just above.
            SkyNet.PurchaseProduct(PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(costType, differNum));
        }
    }

    private eItemType GetCostType(CharacterStats stats)
    {
        // Any unlockCostType other than the coin value counts as diamonds.
        return stats.unlockCostType == (int)CostItemType.Coin ? eItemType.ItemType_Coin : eItemType.ItemType_Diamond;
    }

    private int GetMoney(eItemType costType)
    {
        PlayerStats player = GameProfile.SharedInstance.Player;
        return costType == eItemType.ItemType_Coin ? player.coinCount : player.specialCurrencyCount;
    }

    private void PayAndUnlock()
    {
        CharacterStats stats = mBuyingStats;
        eItemType costType = GetCostType(stats);
        // Rechecked because on the purchase path the balance depends on the credited product; if
        // it is still short, nothing is spent and the failure callback runs.
        if (GetMoney(costType) < stats.unlockCost)
        {
            Finish(false);
            return;
        }

        // Spends by adding a negative amount, tagged with the reason and the character id.
        GameProfile.SharedInstance.Player.AddGameMoney(costType, -stats.unlockCost, "UnlockCharacter", stats.characterId.ToString());
        WndCharacterSelectUIMgr.Instance.UpdataCharMoney();
        if (stats.limited)
        {
            stats.MarkedAsNotLimited();
        }
        stats.unlocked = true;
        // Saves after both the currency and the unlock flags have changed.
        GameProfile.SharedInstance.Serialize();
        Finish(true);
    }

    private void OnPurchaseSuccess(string productsId)
    {
        // Unhooks both handlers first, so a later purchase made elsewhere does not reach this
        // unlock.
        SkyNetSDKController.PurchaseSuccessEvent -= OnPurchaseSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnPurchaseFailed;
        GameProfile.SharedInstance.Player.AddSDKSuccessItem(productsId);
        PayAndUnlock();
    }

    private void OnPurchaseFailed(string error)
    {
        SkyNetSDKController.PurchaseSuccessEvent -= OnPurchaseSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnPurchaseFailed;
        Finish(false);
    }

    private void Finish(bool success)
    {
        // The callback is picked and the fields are cleared before it runs, so a callback that
        // starts a new unlock keeps its own state.
        Action callback = success ? mOnSuccess : mOnFailed;
        mBuyingStats = null;
        mOnSuccess = null;
        mOnFailed = null;
        if (callback != null)
        {
            callback();
        }
    }
}
