/*
 * Plays the lottery in two runs on one data folder with one server, and checks the prizes each
 * draw credits against the lobby's money bar. Prizes collects every prize name and count the
 * reward dialogs print. AssertMoney adds those prizes to the expected base amounts before matching
 * the bar, so the checks hold whatever the draw gives.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

public class LotteryTests
{
    const string Lottery = "UIRoot/PELRIMEXLottery(Clone)/Common/";
    const string Money = "UIRoot/Lobby(Clone)/Bg/MoneyBar/";
    const string Reward = "UIRoot/PELRIMEXRewardDialogMgr(Clone)/";

    /// <summary>
    /// Both runs use the server started here, so the second run sees the state the first run saved;
    /// the server is killed even if a run throws.
    /// </summary>
    static string[] PlayTwice(string data, string[] first, params string[] second)
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            return new string[] { GameRun.PlayWithServer(data, url, first), GameRun.PlayWithServer(data, url, second) };
        }
        finally
        {
            server.Kill();
        }
    }

    // The money the lobby shows once the prizes listed by the reward dialogs are credited.
    static void AssertMoney(string output, int coins, int diamonds, int energy, MatchCollection prizes)
    {
        // Group 1 of each match is the prize name and group 2 its count; a name that is none of
        // the three currencies adds nothing. For example, a base of 1500 coins with prizes 金币 x300
        // and 钻石 x5 expects Coin 1800 and Diamond 25.
        foreach (Match prize in prizes)
        {
            int num = int.Parse(prize.Groups[2].Value);
            coins += prize.Groups[1].Value == "金币" ? num : 0;
            diamonds += prize.Groups[1].Value == "钻石" ? num : 0;
            energy += prize.Groups[1].Value == "体力" ? num : 0;
        }
        Assert.Contains(Money + "Coin: label \"" + coins + "\"", output);
        Assert.Contains(Money + "Diamond: label \"" + diamonds + "\"", output);
        Assert.Contains(Money + "Energy: label \"" + energy + "\"", output);
    }

    static MatchCollection Prizes(string output)
    {
        // A prize matches only when its name line is followed directly by its count line after one
        // newline; the count is captured without its leading x.
        return Regex.Matches(output, Regex.Escape(Reward) + "Grid/Item\\(Clone\\)/Name: label \"(.*)\"\\n" + Regex.Escape(Reward) + "Grid/Item\\(Clone\\)/Num: label \"x(\\d+)\"");
    }

    [Fact]
    public void TheFreeDrawAndACoinDrawCreditPrizesAndAreKept()
    {
        string data = GameRun.NewDataFolder();
        string[] runs = PlayTwice(data, new string[] { "click LotteryBtn", "wait 1", "show", "click " + Lottery + "Btn1", "wait 3", "show",
            "click " + Reward + "OkBtn", "click GoOnBtn", "click GoldButton", "wait 0.5", "click " + Lottery + "Btn1", "wait 3", "show" },
            "click LotteryBtn", "wait 1", "show");
        string first = runs[0];
        Assert.Contains(Lottery + "Btn1/Free: label \"免费\"", first);
        Assert.Contains(Lottery + "ItemPanel/Grid/LotteryItem(Clone)/Name: label \"金币x1000\"", first);
        Assert.Contains("UIRoot/PELRIMEXHandClick(Clone)/Hand: sprite Hand", first);
        Assert.Contains(Lottery + "Tabs/GoldButton/Circle: sprite Circle", first);
        // Up to the first LotteryRecord request, only the gold tab carries the Circle marker.
        Assert.DoesNotContain(Lottery + "Tabs/DiamondsButton/Circle", first.Substring(0, first.IndexOf("method=LotteryRecord")));
        MatchCollection prizes = Prizes(first);
        Assert.Equal(2, prizes.Count);
        // The base of 1500 is the 2000 starting coins less 500 for the coin draw; the two prizes
        // are added on top.
        AssertMoney(first, 1500, 20, 5, prizes);
        Assert.DoesNotContain("Exception", first);

        string second = runs[1];
        AssertMoney(second, 1500, 20, 5, prizes);
        Assert.Contains(Lottery + "Btn1/Price: label \"30\"", second);
        Assert.Contains(Lottery + "Marquee/MarqueeLabel(Clone): label", second);
    }

    [Fact]
    public void ADrawThePlayerCannotAffordChangesNothing()
    {
        string data = GameRun.NewDataFolder();
        string[] runs = PlayTwice(data, new string[] { "click LotteryBtn", "wait 1", "click " + Lottery + "Btn1", "wait 3", "show",
            "click " + Reward + "OkBtn", "click GoOnBtn", "click " + Lottery + "Btn2", "wait 0.5", "show",
            "click UIRoot/CommonDilalogMgr(Clone)/CommonDialogUI/OkBtn", "wait 1", "show" }, "show");
        string first = runs[0];
        Assert.Contains("UIRoot/CommonDilalogMgr(Clone)/CommonDialogUI/Content: label \"还需", first);
        Assert.Contains("not paid", first);
        // The run holds exactly one LotteryPay request and one prize, so the refused draw adds
        // neither.
        Assert.Single(Regex.Matches(first, "method=LotteryPay"));
        MatchCollection prizes = Prizes(first);
        Assert.Single(prizes);
        // Money is read after the last "not paid" and uses the 2000 starting coins as its base, so
        // the refused draw spent nothing.
        AssertMoney(first.Substring(first.LastIndexOf("not paid")), 2000, 20, 5, prizes);
        AssertMoney(runs[1], 2000, 20, 5, prizes);
    }
}
