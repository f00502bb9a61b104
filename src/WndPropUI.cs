/*
 * Runs the prop purchase window. Opening it shows the player's coin and diamond counts, fills the
 * preset PropItem rows from item data, stacks them vertically and hides the character select
 * window, and closing reverses that. The coin and diamond add buttons jump to the shop on that
 * currency and close this window. DataUpdate refreshes the balances and each row's owned count,
 * and PropItem reaches it through WndPropUIMgr after a purchase.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 道具购买界面
/// </summary>
public class WndPropUI : MonoBehaviour 
{

    // 针对购买的道具 
    public List<PropItem> PropItemList = new List<PropItem>();
    
	// Use this for initialization
	void Start () {
		
		AddUIEventListener ();

    }


	/// <summary>
	/// 添加按钮监听UI界面点击状态
	/// </summary>
	private void AddUIEventListener()
    {
        // Assigning with = replaces any handler already on these buttons rather than adding one.
        UIEventListener.Get(CloseButton).onClick = OnClickCloseButton;
        UIEventListener.Get(CoinAddBtn).onClick = OnClickCoinAddBtn;
        UIEventListener.Get(DiamandAddBtn).onClick = OnClickDiamandAddBtn;
    }

	/// <summary>
	/// 关闭按钮
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickCloseButton(GameObject go)
    {
        CloseWndPropUI();
    }
    /// <summary>
    /// 金币增加按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickCoinAddBtn(GameObject go)
    {
        PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin);
        // 关闭这个界面
        CloseWndPropUI();
    }

    /// <summary>
    /// 钻石增加按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickDiamandAddBtn(GameObject go)
    {
        // Each add button opens the shop on its currency and closes this window.
        PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond);
        // 关闭这个界面
        CloseWndPropUI();
    }
    
    /// <summary>
    /// 加载界面上的数据
    /// </summary>
    private void LoadPropItemList()
	{
        PlayerStats player = GameProfile.SharedInstance.Player;
        // Without a player the rows are left as they were.
        if (player != null)
        {
            int propCount = 0;
            Dictionary<int, ItemData> mDicItemData = LoadConfigMgr.Instance.mDicItemData;

            foreach(int key in mDicItemData.Keys)
            {
                ItemData itemData = mDicItemData[key];
                // Qualifying items fill the rows one each, in the order the item dictionary
                // enumerates them.
                if (itemData.nItemType == 4 && itemData.bIsShowPropUI != 0)
                {

                    //传进来的数据超过上限了 则跳出
                    if (propCount >= mDicItemData.Count)
                    {
                        break;
                    }

                    //加载数据
                    if (PropItemList != null && PropItemList.Count > propCount)
                    {
                        PropItem item = PropItemList[propCount];
                        item.PropItemDataUpdate(itemData);
                        Vector3 vec = this.Root.localPosition;
                        // Row n sits mOffsetY (-95) times n from Root, so the third row, index 2,
                        // is 190 units below it.
                        vec.y += mOffsetY * propCount;
                        item.transform.localPosition = vec;
                        propCount++;
                    }
                }
            }
        }


    }
	
	/// <summary>
	/// 数据更新
	/// </summary>
	public void DataUpdate()
    {
        PlayerStats player = GameProfile.SharedInstance.Player;
        if (player != null)
        {
            OwnCoinCount.text = player.coinCount.ToString();
            OwnDiamandCount.text = player.specialCurrencyCount.ToString();
        }

        // Each row re-reads the owned counts, which change after a purchase.
        foreach (PropItem item in PropItemList)
            item.IsShowOwnButton();

    }

    // 间距
    private const int mOffsetY = -95;

    public GameObject CoinAddBtn;//金币增加按钮
    public GameObject DiamandAddBtn;//钻石增加按钮
    
    public UILabel OwnCoinCount;
    public UILabel OwnDiamandCount;
    public GameObject CloseButton;
    public Transform Root;

	public void OpenWndPropUI()
	{
        // Activates the window, then refreshes the balances, then fills the rows. Each row's
        // PropItemDataUpdate ends with its own IsShowOwnButton, so owned counts match the new item
        // data even though DataUpdate ran first.
        NGUITools.SetActive(gameObject, true);

		DataUpdate();

		this.LoadPropItemList();

        // 隐藏 选择界面
		WndCharacterSelectUIMgr.Instance.CloseWndCharacterSelectUI(false);
	}
	
	public void CloseWndPropUI()
	{
        // Closing always reopens the character select window, including when the shop buttons
        // close it.
        NGUITools.SetActive(gameObject, false);

        // 打开 选择界面
        WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI();
	}
}
