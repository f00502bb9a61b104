/*
 * One row of the prop purchase window: it fills labels and icons from an item record, maps the
 * item id to a bonus type and a currency, and handles the buy button. A click checks the
 * 99-per-type cap and the player's coin or diamond balance, subtracts the price, and adds the prop
 * to the player's owned-prop dictionary. It then saves the profile and refreshes this row and the
 * window through WndPropUIMgr. The gift bag row takes a separate path that adds five of each of
 * the six other prop types.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 道具购买界面的道具
/// 钻石购买逻辑：异步等待，确保可以获取钻石是否余额足够
/// </summary>
public class PropItem : MonoBehaviour 
{
	// 最大限制数量的时候 使用此数量 
	private const int maxCount = 99;

    // 购买按钮
	public GameObject BuyButton;
    // 拥有的时候 要显示的按钮
	public GameObject OwnButton;
    // 道具图片
    public UISprite logo;

    public UILabel strName;//名称
	public UILabel Describe;//描述
    public UILabel ownCount;//购买道具数量
	public UISprite CurrencyIcon;//需要的货币
	public UILabel costCount;//需要的货币数量
    // 购买的类型
	private BonusItemType BuyType;
    // 背包键值
	private CostItemType CostType;
    // 当前的背包数量
    private int currentCount;
	// 需要的数量
	private int needCount;
	// Use this for initialization
	void Start () {
		// Added in Start, so clicks are handled only after the component has started; the handler
		// reads BuyType, CostType and needCount as set by PropItemDataUpdate.
		UIEventListener.Get(BuyButton).onClick+=OnClickBuyButton;
	}
	
	
    /// <summary>
    /// 数据更新
    /// </summary>
    /// <param name="data"></param>
	public void PropItemDataUpdate(ItemData data)
	{
        // If any of these references is missing the whole update is skipped, so BuyType, CostType
        // and needCount keep the values from an earlier call.
        if (strName == null || Describe == null || logo == null || CurrencyIcon == null || costCount == null)
        {
            return;
        }

        strName.text = data.strItemName;
        Describe.text = data.strDes;
        logo.spriteName = data.nItemIcon.ToString();
        // MakePixelPerfect runs before the per-item scale below, so for ids 1004–1010 the fixed
        // sizes override it.
        logo.MakePixelPerfect();
		OwnButton.SetActive(false);
		// 设置类型
		if(data.nItemID == 1004)     //吸金磁铁
        {
            // Ids outside 1004–1010 leave BuyType as it was, which on a fresh component is the
            // enum's default value.
            BuyType = BonusItemType.Vacuum;
            logo.transform.localScale = new Vector3(73, 74, 1);
        }
		else if(data.nItemID == 1005)//护罩
        {   
			BuyType = BonusItemType.Bulletproof;
            logo.transform.localScale = new Vector3(65, 80, 1);
        }
        else if (data.nItemID == 1006)//双倍掉落
        {
			BuyType = BonusItemType.CoinDouble;
            logo.transform.localScale = new Vector3(71, 68, 1);
        }
        else if (data.nItemID == 1007)//加速
        {
			BuyType = BonusItemType.Boost;
            logo.transform.localScale = new Vector3(72, 71, 1);
        }
		else if(data.nItemID == 1008) //复活药水
		{
            BuyType = BonusItemType.Medikit;
            logo.transform.localScale = new Vector3(77, 78, 1);
		}
		else if(data.nItemID == 1009) //双连跳
		{
            BuyType = BonusItemType.Jump2;
            logo.transform.localScale = new Vector3(79, 68, 1);
        }
        else if (data.nItemID == 1010)//超值礼包
        {
            BuyType = BonusItemType.GiftBag;
            logo.transform.localScale = new Vector3(73, 79, 1);
        }

        // The price is rounded to the nearest whole number, with halves going to the even
        // neighbour, so 2.5 gives 2 and 3.5 gives 4.
        needCount = Mathf.RoundToInt(data.nPrice);
        costCount.text = needCount.ToString();
		// Any other currency type leaves CostType unchanged, and a click treats every type other
		// than Coin as diamonds.
		if(data.nPropCurrencyType == 1)//金币
		{
			this.CostType = CostItemType.Coin;
			CurrencyIcon.spriteName = 11001.ToString();
            CurrencyIcon.transform.localScale = new Vector3(34,35,1);
            CurrencyIcon.MakePixelPerfect();
		}
		else if(data.nPropCurrencyType == 2)//钻石
		{
			this.CostType = CostItemType.Diamond;
			CurrencyIcon.spriteName = 11002.ToString();
            CurrencyIcon.transform.localScale = new Vector3(30,35,1);
            CurrencyIcon.MakePixelPerfect();
		}


		IsShowOwnButton();

	}


    /// <summary>
    /// 背包中是否拥有 拥有则显示拥有按钮及数量
    /// </summary>
    public void IsShowOwnButton()
	{
        // Shows the owned count only when the player's owned-prop dictionary has an entry for this
        // row's bonus type; a missing player leaves the button as it was.
        PlayerStats player = GameProfile.SharedInstance.Player;
        if (player != null)
        {
            Dictionary<int, PropOwnData> dicOwnPropData = player.dicOwnPropData;
            if (OwnButton == null)
            {
                return;
            }
            // The gift bag row never shows an owned count.
            if (BuyType == BonusItemType.GiftBag)
            {
                OwnButton.SetActive(false);
            }
            else if (dicOwnPropData == null || dicOwnPropData.Count <= 0)
            {
                OwnButton.SetActive(false);
            }
            else
            {
                // The button is switched on before the key check and off again when this type has
                // no entry, so it ends visible only together with a count.
                OwnButton.SetActive(true);
                int intPropItemType = (int)BuyType;
                if (dicOwnPropData.ContainsKey(intPropItemType))
                {
                    if (ownCount != null)
                    {
                        ownCount.text = dicOwnPropData[intPropItemType].propCount.ToString();
                    }
                }
                else
                {
                    OwnButton.SetActive(false);
                }
            }

        }

    }

	/// <summary>
	/// 单机购买的view按钮
	/// 钻石购买逻辑：异步等待，确保可以获取钻石是否余额足够
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickBuyButton(GameObject go)
	{
        PlayerStats player = GameProfile.SharedInstance.Player;
        Dictionary<int, PropOwnData> dicOwnPropData = player.dicOwnPropData;

        // 先判断是否是礼包 如果是单独处理
		if (BuyType == BonusItemType.GiftBag)
        {
            // 判断是否可以添加 全部满了 就不能添加
			if (!checkCanCapacity(BonusItemType.Vacuum) && !checkCanCapacity(BonusItemType.Bulletproof) && !checkCanCapacity(BonusItemType.CoinDouble) &&
				!checkCanCapacity(BonusItemType.Boost) && !checkCanCapacity(BonusItemType.Medikit) && !checkCanCapacity(BonusItemType.Jump2))
			{
                // The gift bag is refused only when all six types are at the cap. If just some are
                // full, the rest still get five each, and the full ones stay at the cap through
                // BuyProp's clamp.
                return;
			}
			
			int vacuum = 5;
			int bulletproof = 5;
			int double1 = 5;
			int Start =5 ;
			int medikit = 5;
			int jump2 = 5;
            // 这里写死了 就不用 礼包里面的数据 作律了BuyProp
			BuyProp(BonusItemType.Vacuum, vacuum);
			BuyProp(BonusItemType.Bulletproof, bulletproof);
			BuyProp(BonusItemType.CoinDouble, double1);
			BuyProp(BonusItemType.Boost, Start);
			BuyProp(BonusItemType.Medikit, medikit);
			BuyProp(BonusItemType.Jump2, jump2);

			// Saves the profile and then refreshes this row and the window's balances.
			GameProfile.SharedInstance.Serialize();
            
			DataUpdate();
			return;
		}
		
        // 购买类型 判断容量是否超
		if (!checkCanCapacity(BuyType))
        {
            return ;
        }

        // 一个道具
        if (needCount <= 0)
        {
            // When the stored price is not positive, the price label is parsed instead.
            // Convert.ToInt32 throws FormatException if that text is not a whole number, and a
            // label of "0" leaves the price at 0.
            needCount = Convert.ToInt32(costCount.text.Trim());
        }

		// 金币 土豪金
        if (CostType == CostItemType.Coin)
        {
			// 金币类型
			currentCount = player.coinCount;
			// 金币不够
			if (currentCount < needCount )
			{
                // With too few coins the click ends here, and nothing is spent, added or saved.
                return ;
            }
            // 消费金币
            player.AddGameMoney(eItemType.ItemType_Coin, -needCount);
        }
        else
        {
			// 钻石类型
            currentCount = player.specialCurrencyCount;
            // 钻石不够
			if (currentCount < needCount )
			{
                // Same for diamonds. After either payment one unit of BuyType is added, the
                // profile is saved and the display refreshed.
                return ;
            }
            // 消费钻石
            player.AddGameMoney(eItemType.ItemType_Diamond, -needCount);

        }


        // 添加道具
		BuyProp(BuyType,1);

		// 保存游戏数据
		GameProfile.SharedInstance.Serialize();
		
		// 更新界面
		DataUpdate();

    }

	/// <summary>
	/// 判断容量是否足够
	/// </summary>
	/// <returns><c>true</c>, if can capacity was checked, <c>false</c> otherwise.</returns>
	private bool checkCanCapacity(BonusItemType type)
	{
        // Returns true when the type has no entry yet or holds fewer than maxCount (99); a count
        // of 98 passes, and one more unit brings it to 99.
        Dictionary<int, PropOwnData> dicOwnPropData = GameProfile.SharedInstance.Player.dicOwnPropData;

		int index =(int)type;
		// 包含 要判断数量
		if (dicOwnPropData.ContainsKey(index))
		{
			// 如果大于或者等于 则返回 假
			if (dicOwnPropData[index].propCount >= maxCount)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		else
		{
			// 不包含 不用判断
			return true;
		}
	}
	/// <summary>
	/// 选择购买道具 则添加道具数量
	/// </summary>
	/// <param name="type">Type.</param>
	private void BuyProp(BonusItemType addPropType, int addPropCount)
	{

        Dictionary<int, PropOwnData> dicOwnPropData = GameProfile.SharedInstance.Player.dicOwnPropData;
        
		int intPropBtnType = (int)addPropType;
        if (dicOwnPropData.ContainsKey(intPropBtnType))
        {
			// Existing counts are clamped to maxCount, so 97 plus the gift bag's 5 ends at 99.
			dicOwnPropData[intPropBtnType].propCount += addPropCount;
			if (dicOwnPropData[intPropBtnType].propCount > maxCount)
			{
				dicOwnPropData[intPropBtnType].propCount = maxCount;
			}
        }
        else
        {
			// A new entry takes the count as given, without the clamp; the calls in this class
			// pass 1 or 5.
			dicOwnPropData.Add(intPropBtnType, new PropOwnData() { propItemType = intPropBtnType, propCount =addPropCount });
        }
	}
	/// <summary>
	/// 数据更新
	/// </summary>
	private void DataUpdate()
	{
        // Refreshes this row's owned count first, then the whole window through WndPropUIMgr.
        IsShowOwnButton();
        WndPropUIMgr.Instance.PropUIDataUpdate();
	}
}
