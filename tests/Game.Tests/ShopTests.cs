/*
 * Checks shop purchases, props, push gifts and double gold. Some checks use scripted runs and
 * others use a GameHost booted inside the test process, where the test reads and sets the profile
 * directly. In-process tests share the engine's state, so they compare values before and after a
 * step or clear the lists they depend on. These runs leave purchases unpaid by default; after
 * SkyNet.SetNextPurchaseResultForTest(true) the same clicks credit goods, so both paths are
 * tested. Results are checked against the live profile and then against a fresh run on
 * Application.persistentDataPath.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop, the props page, push gifts and double gold. Some tests run the game inside the test
/// process (the engine's state is one per process, so this class shares a collection with any
/// other in-process tests, and the profile carries over between them: they check changes).
/// </summary>
[Collection("GameHost in-process")]
public class ShopTests
{
    const string Shop = "UIRoot/PELRIMEXShopMgr(Clone)/ShopMainUI/";
    /// <summary>
    /// All rows share one path, so a row assert passes if any row has that child.
    /// </summary>
    const string Row = Shop + "DragPanel/ItemRoot/PELRIMEXShoItem(Clone)/";

    [Fact]
    public void TheShopShowsPricedTabsAndAnUnpaidPurchaseKeepsTheMoney()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            string data = GameRun.NewDataFolder();
            // Prop 1004 is seeded at level 3 so the test can check that this level survives the
            // server's price rebuild and the level-up.
            File.WriteAllText(Path.Combine(data, "GameProfile.txt"), "{\"ShopPropData\":{\"1004\":3}}");
            string output = GameRun.PlayWithServer(data, url, "click ShopBtn", "wait 1", "show",
                "click CoinTab", "wait 0.5", "show", "click " + Row + "BuyBtn", "click OkBtn", "wait 0.5", "show", "click CloseBtn", "show",
                "click CharacterInfoBtn", "wait 0.3", "click UpLeveBtn", "wait 0.3");
            Assert.Contains(Shop + "PhyTab: label \"体力\", button", output);
            Assert.Contains(Shop + "SuperGiftTab: label \"超值礼包\", button", output);
            Assert.Contains(Row + "Name: label \"3体力\"", output);
            // 24000 coins cost 20 in ItemData and 18 in the server's price config.
            Assert.Contains(Row + "Name: label \"24000金币\"", output);
            Assert.Contains(Row + "CostOther/Cost: label \"18\"", output);
            Assert.Contains(Row + "CheckAwardBtn: button", output);
            Assert.Contains("not paid", output);
            // Coins read after the last "not paid" are still 2000, so the unpaid purchase took
            // nothing.
            Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Coin: label \"2000\"", output.Substring(output.LastIndexOf("not paid")));
            // The lobby's buttons show again only once the shop is closed.
            Assert.Contains("UIRoot/Lobby(Clone)/CharacterSelect/ShopBtn: button", output);
            // The server's prices rebuild the shop rows; the prop level saved by the level-up stays.
            Assert.Contains("\"1004\":3", File.ReadAllText(Path.Combine(data, "GameProfile.txt")));
            Assert.DoesNotContain("Exception", output);
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void TheCarouselButtonOpensItsGiftAndCloseReturns()
    {
        string output = GameRun.Play(GameRun.NewDataFolder(), "show", "click CarouselPackageBtn", "show", "click BuyBtn", "wait 0.5", "click CloseBtn", "show");
        Assert.Contains("UIRoot/Lobby(Clone)/CharacterSelect/CarouselPackageBtn: sprite Gift", output);
        Assert.Contains("/Goods: label \"", output);
        Assert.Contains("not paid", output);
        string closed = output.Substring(output.LastIndexOf("not paid"));
        Assert.DoesNotContain("/Goods: label", closed);
        Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Diamond: label \"20\"", closed);
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void ATapOnTheLobbyCharacterPushesGift6003AndItsCloseKeepsTheCharacterScreen()
    {
        const string Gift = "UIRoot/CharacterPackageInfoPanel(Clone)/";
        string output = GameRun.Play(GameRun.NewDataFolder(), "click CharacterCollider", "wait 1", "show", "click BuyBtn", "wait 0.5",
            "click " + Gift + "CloseBtn", "wait 0.5", "show");
        Assert.Contains(Gift + "Goods: label \"钻石x250 金币x10000\"", output);
        Assert.Contains("gift6003 (no store: not paid)", output);
        string closed = output.Substring(output.LastIndexOf("not paid"));
        Assert.DoesNotContain(Gift, closed);
        Assert.Contains("UIRoot/PELRIMEXCharacterInfoMgr(Clone)/MainUI/Num: label \"1/4\"", closed);
        Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Diamond: label \"20\"", closed);
        Assert.DoesNotContain("Exception", output);
    }

    /// <summary>
    /// Boots a GameHost in this process on a fresh data folder and captures its output in a
    /// StringWriter that these tests do not read; serverUrl is null for tests that need no server.
    /// </summary>
    static GameHost Boot(string serverUrl)
    {
        GameHost host = new GameHost();
        host.Output = new StringWriter();
        host.Boot(GameRun.NewDataFolder(), serverUrl, 1);
        return host;
    }

    [Fact]
    public void OnlyAPaidPurchaseCreditsTheItemAndItsFirstBuyGift()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            GameHost host = Boot(url);
            PlayerStats player = GameProfile.SharedInstance.Player;
            // Clearing the bought list makes the coin row count as a first buy, even after earlier
            // in-process tests, so its first-buy gift applies.
            player.mBuyItemList.Clear();
            host.Run("click ShopBtn");
            host.Run("click CoinTab");
            host.Wait(1f);
            // The row's name label is used to look up its ItemData, whose nFirstBuyFucntionValue
            // is the number of coins the paid buy is expected to add.
            string name = host.Find(Row + "Name").GetComponent<UILabel>().text;
            ItemData data = new List<ItemData>(LoadConfigMgr.Instance.mDicItemData.Values).Find(d => d.strItemName == name);
            int coins = player.coinCount;
            int diamonds = player.specialCurrencyCount;

            host.Run("click " + Row + "BuyBtn");
            host.Run("click OkBtn");
            // No paid result was set, so this purchase changes neither currency.
            Assert.Equal(coins, player.coinCount);
            Assert.Equal(diamonds, player.specialCurrencyCount);

            SkyNet.SetNextPurchaseResultForTest(true);
            host.Run("click " + Row + "BuyBtn");
            host.Run("click OkBtn");
            Assert.Equal(coins + data.nFirstBuyFucntionValue, player.coinCount);
            // The first coin row's first-buy gift is 10 diamonds (server data).
            Assert.Equal(diamonds + 10, player.specialCurrencyCount);
            // After the paid buy, the item no longer counts as a first buy.
            Assert.False(player.bIsFirstBuyItem(data.nItemID));

            // A run on the host's data folder reads the saved profile and must show the same
            // totals as the live one.
            string restart = GameRun.PlayWithServer(Application.persistentDataPath, url, "show");
            Assert.Contains("MoneyBar/Coin: label \"" + player.coinCount + "\"", restart);
            Assert.Contains("MoneyBar/Diamond: label \"" + player.specialCurrencyCount + "\"", restart);
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void PropRowsSpendCoinsOrDiamondsUpToTheCap()
    {
        GameHost host = Boot(null);
        PlayerStats player = GameProfile.SharedInstance.Player;
        PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXPropsMainUI();
        host.Frames(2);
        // Money and owned props are set after the page opens, so the counts below do not depend on
        // earlier in-process tests.
        player.coinCount = 1000;
        player.specialCurrencyCount = 40;
        player.dicOwnPropData.Clear();
        const string rows = "UIRoot/WndPropUIMgr(Clone)/WndPropUI/";
        string coinRow = null;
        string diamondRow = null;
        // Rows Prop1 to Prop7 are searched by name label to find the coin-priced prop's row and
        // the diamond-priced prop's row.
        for (int i = 1; i <= 7; i++)
        {
            string name = host.Find(rows + "Prop" + i + "/Name").GetComponent<UILabel>().text;
            if (name == "护罩") coinRow = rows + "Prop" + i;
            if (name == "复活药水") diamondRow = rows + "Prop" + i;
        }

        host.Run("click " + coinRow + "/BuyButton");
        host.Run("click " + diamondRow + "/BuyButton");
        // The coin row costs 400 (1000 to 600) and the diamond row costs 30 (40 to 10).
        Assert.Equal(600, player.coinCount);
        Assert.Equal(10, player.specialCurrencyCount);
        Assert.Equal(1, player.dicOwnPropData[(int)BonusItemType.Bulletproof].propCount);
        Assert.Equal("1", host.Find(diamondRow + "/OwnButton/Count").GetComponent<UILabel>().text);
        // The page's own diamond label follows the spend.
        Assert.Equal("10", host.Find(rows + "OwnDiamandCount").GetComponent<UILabel>().text);

        // Not enough diamonds, and a full prop: nothing changes.
        host.Run("click " + diamondRow + "/BuyButton");
        player.dicOwnPropData[(int)BonusItemType.Bulletproof].propCount = 99;
        host.Run("click " + coinRow + "/BuyButton");
        Assert.Equal(600, player.coinCount);
        Assert.Equal(10, player.specialCurrencyCount);
        Assert.Equal(99, player.dicOwnPropData[(int)BonusItemType.Bulletproof].propCount);
        // A fresh run reads back the saved 600 coins and 10 diamonds.
        string restart = GameRun.Play(Application.persistentDataPath, "show");
        Assert.Contains("MoneyBar/Coin: label \"600\"", restart);
        Assert.Contains("MoneyBar/Diamond: label \"10\"", restart);
    }

    [Fact]
    public void PushGiftsOpenOneAfterTheOtherAndSkipBoughtOnes()
    {
        GameHost host = Boot(null);
        bool closed = false;
        // One action opens its gifts in turn, and the callback runs only after the last panel
        // closes.
        PushGiftManager.Instance.ExcutePushActionByActionId(Push_Action.Jump_Off_Cliff, () => closed = true);
        host.Frames(1);
        Assert.Equal("超级福利", host.Find("UIRoot/SuperWelfarePanel(Clone)/Title").GetComponent<UILabel>().text);
        host.Run("click CloseBtn");
        Assert.Equal("新超级福利", host.Find("UIRoot/NewSuperWelfarePanel(Clone)/Title").GetComponent<UILabel>().text);
        Assert.False(closed);
        host.Run("click CloseBtn");
        Assert.True(closed);

        // Gift 6001 (super gift 1) bought: the action starts at 6005.
        GameProfile.SharedInstance.AddSuperGiftBoughtTime(1);
        PushGiftManager.Instance.ExcutePushActionByActionId(Push_Action.Jump_Off_Cliff, null);
        host.Frames(1);
        Assert.False(host.Find("UIRoot/SuperWelfarePanel(Clone)").activeSelf);
        Assert.True(host.Find("UIRoot/NewSuperWelfarePanel(Clone)").activeSelf);

        // A paid gift credits its goods and counts as bought.
        int coins = GameProfile.SharedInstance.Player.coinCount;
        host.Run("click BuyBtn");
        // Without a paid result set, the click credits nothing. With one, 20000 coins are added,
        // super gift 3 counts one purchase, and its panel closes.
        Assert.Equal(coins, GameProfile.SharedInstance.Player.coinCount);
        SkyNet.SetNextPurchaseResultForTest(true);
        host.Run("click BuyBtn");
        Assert.Equal(coins + 20000, GameProfile.SharedInstance.Player.coinCount);
        Assert.Equal(1, GameProfile.SharedInstance.GetBoughtedSuperGiftTime(3));
        Assert.False(host.Find("UIRoot/NewSuperWelfarePanel(Clone)").activeSelf);
        // Clearing the bought counts keeps them from carrying over into other in-process tests.
        GameProfile.SharedInstance.mDicSuperGiftBoughtTime.Clear();

        // Behind the limited-character panel the package gifts open nothing, so the action ends.
        LimitCharacterOutOfDataInfoPanelController.Instance.Show(1003, null, false);
        closed = false;
        PushGiftManager.Instance.ExcutePushActionByActionId(Push_Action.Push_Action_GameLevel_Win, () => closed = true);
        // The callback has run without any frame advancing, so the action ended as soon as it was
        // called.
        Assert.True(closed);
    }

    [Fact]
    public void DoubleGoldHoldsOnlyInItsHours()
    {
        Boot(null);
        DoubleGoldManager manager = DoubleGoldManager.Instance;
        // The slots are built around the current hour: "h-(h+1)" contains now, while
        // "(h+1)-(h+2);(h+3)-(h+4)" does not. For example, at 14 the strings are "14-15" and
        // "15-16;17-18".
        int hour = DateTime.Now.Hour;
        manager.GoldDoubleReturn(GoldDouble(hour + "-" + (hour + 1), 2));
        Assert.True(manager.IsDoubleGoldState());
        Assert.Equal(2f, manager.openRate);
        manager.GoldDoubleReturn(GoldDouble((hour + 1) + "-" + (hour + 2) + ";" + (hour + 3) + "-" + (hour + 4), 2));
        Assert.False(manager.IsDoubleGoldState());
        // Outside every slot, openRate falls back to 1.
        Assert.Equal(1f, manager.openRate);
    }

    /// <summary>
    /// Builds a reply shaped like the server's, with error_code 0 and a data table holding the
    /// slots string and the rate.
    /// </summary>
    static Hashtable GoldDouble(string slots, float rate)
    {
        Hashtable data = new Hashtable();
        data["open_time_slot"] = slots;
        data["open_rate"] = rate;
        Hashtable reply = new Hashtable();
        reply["error_code"] = 0;
        reply["data"] = data;
        return reply;
    }
}
