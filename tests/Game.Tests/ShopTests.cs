using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ShopTests
{
    const string Shop = "UIRoot/PELRIMEXShopMgr(Clone)/ShopMainUI/";
    const string Row = Shop + "DragPanel/ItemRoot/PELRIMEXShoItem(Clone)/";

    [Fact]
    public void TheShopShowsPricedTabsAndAnUnpaidPurchaseKeepsTheMoney()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            string output = GameRun.PlayWithServer(GameRun.NewDataFolder(), url, "click ShopBtn", "wait 1", "show",
                "click CoinTab", "wait 0.5", "show", "click " + Row + "BuyBtn", "click OkBtn", "wait 0.5", "show", "click CloseBtn", "show");
            Assert.Contains(Shop + "PhyTab: label \"体力\", button", output);
            Assert.Contains(Shop + "SuperGiftTab: label \"超值礼包\", button", output);
            Assert.Contains(Row + "Name: label \"3体力\"", output);
            // 24000 coins cost 20 in ItemData and 18 in the server's price config.
            Assert.Contains(Row + "Name: label \"24000金币\"", output);
            Assert.Contains(Row + "CostOther/Cost: label \"18\"", output);
            Assert.Contains(Row + "CheckAwardBtn: button", output);
            Assert.Contains("not paid", output);
            Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Coin: label \"2000\"", output.Substring(output.LastIndexOf("not paid")));
            Assert.Contains("UIRoot/Lobby(Clone)/CharacterSelect/ShopBtn: button", output.Substring(output.LastIndexOf("click CloseBtn") + 1));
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
}
