using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

public class EndlessRunTests
{
    const string Lobby = "UIRoot/Lobby(Clone)/";
    const string Hud = "UIRoot/IngameUIMgr(Clone)/IngameMain/";
    const string Result = "UIRoot/LevelResultUIMgr(Clone)/LevelResultMainUI/";

    static int Number(string output, string pattern)
    {
        Match match = Regex.Match(output, pattern);
        Assert.True(match.Success, "no match for " + pattern);
        return int.Parse(match.Groups[1].Value);
    }

    /// <summary>
    /// Start costs an energy; the run collects the start piece's coins, pauses and resumes, gets
    /// the distance award's heal, and the next piece's block in the middle lane kills; without a revive the result credits the coins, which are kept, and
    /// the score is ranked.
    /// </summary>
    [Fact]
    public void ARunWithSwipesCollectsCoinsDiesAndEndsCreditedAndRanked()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        string data = GameRun.NewDataFolder();
        try
        {
            string run = GameRun.PlayWithServer(data, url, "click StartBtn", "click StartGameButton", "wait 4.5", "show",
                "click PauseBtn", "wait 1", "show", "click ResumeBtn",
                "swipe left", "swipe right", "swipe up", "wait 6", "show", "click CloseBtn", "wait 3", "show",
                "click BackBtn", "wait 1", "click UIRoot/PELRIMEXGameOverAchievementUIMgr(Clone)/Achievement/BackBtn", "wait 1",
                "show", "click EndlessRankBtn", "wait 2", "show");
            Assert.DoesNotContain("Exception", run);
            Assert.Matches(Regex.Escape(Hud) + "Distance: label \"[1-9][0-9]*m\"", run);
            Assert.Contains("UIRoot/WndResurrectUIMgr(Clone)/Resurrect/Times: label \"3\"", run);
            // Paused, the run shows the resume button; the award at 40 heals 100 before the block.
            Assert.Contains(Hud + "PausePanel/ResumeBtn: button", run);
            Assert.Contains(Hud + "Blood: label \"400/500\"", run);
            // Three coins in a row: the first counts half, the next two make combo 3, each adding
            // the combo to the extra score (2 + 3).
            Assert.Contains("UIRoot/IngameUIMgr(Clone)/Combo/Parent/Scale/Count: label \"3\"", run);
            Assert.Contains("UIRoot/IngameUIMgr(Clone)/Combo/Parent/ExtraScore: label \"5\"", run);
            int coins = Number(run, Regex.Escape(Result) + "CoinCount: label \"获得金币 \\[FEEF00\\]([0-9]+)");
            int score = Number(run, Regex.Escape(Result) + "TotalScore: label \"([0-9]+)\"");
            Assert.True(coins > 0 && score > coins);
            Assert.Contains(Lobby + "Bg/MoneyBar/Coin: label \"" + (2000 + coins) + "\"", run);
            Assert.Contains(Lobby + "Bg/MoneyBar/Energy: label \"4\"", run);
            Assert.Contains("UIRoot/EndLessRank(Clone)/Scroll/Grid/RankItemSource(Clone)/Score: label \"" + score + "\"", run);
            Assert.Contains("UIRoot/EndLessRank(Clone)/MyRank: label \"1\"", run);

            string again = GameRun.Play(data, "show");
            Assert.Contains(Lobby + "Bg/MoneyBar/Coin: label \"" + (2000 + coins) + "\"", again);
            Assert.Contains(Lobby + "Bg/MoneyBar/Energy: label \"4\"", again);
        }
        finally
        {
            server.Kill();
        }
    }

    /// <summary>
    /// At one coin row in ten the seeded run's ninth piece (Road2) carries an R card on its left
    /// lane's first coin: the left lane leads to it, the middle lane's blocks end the run, and the
    /// drop rank lists the count under the player's name.
    /// </summary>
    [Fact]
    public void AnRCardPickedUpCountsOnTheHudAndInTheDropRank()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            string run = GameRun.PlayWithServer(GameRun.NewDataFolder(), url, "click NickNameBtn", "type NickName Runner", "click OkButton",
                "click StartBtn", "click StartGameButton", "wait 3.6", "show", "swipe left", "wait 18", "show", "swipe right", "wait 6",
                "click CloseBtn", "wait 3", "click BackBtn", "click UIRoot/PELRIMEXGameOverAchievementUIMgr(Clone)/Achievement/BackBtn",
                "click DropRankBtn", "wait 2", "show");
            Assert.DoesNotContain("Exception", run);
            int picked = run.IndexOf(Hud + "DropCoin/Num: label \"1\"");
            Assert.True(run.IndexOf(Hud + "Distance") < picked && !run.Substring(0, picked).Contains("DropCoin"));
            const string Rank = "UIRoot/EndLessRank(Clone)/";
            Assert.Contains(Rank + "MyScoreStatic: label \"当前收集\"", run);
            Assert.Contains(Rank + "MyScore: label \"1\"", run);
            Assert.Contains(Rank + "Scroll/Grid/RankItemSource(Clone)/Name: label \"Runner\"", run);
            Assert.Contains(Rank + "Scroll/Grid/RankItemSource(Clone)/Score: label \"1\"", run);
        }
        finally
        {
            server.Kill();
        }
    }

    /// <summary>
    /// The stocked potion (item 7001) revives for free first; then a potion revives on the revive
    /// screen and is spent; with none left the revive is a purchase, which SkyNet answers unpaid,
    /// so the run ends.
    /// </summary>
    [Fact]
    public void RevivesSpendTheStockedPotionThenAPotionAndWithoutOneTheRunEnds()
    {
        string data = GameRun.NewDataFolder();
        System.IO.File.WriteAllText(System.IO.Path.Combine(data, "GameProfile.txt"),
            "{\"Player\": {\"coinCount\": 2000, \"specialCurrencyCount\": 20, \"energyCount\": 5, \"resurgenceEnergy\": 1, \"activePlayerCharacter\": 1001, \"mDicItemNum\": {\"7001\": 1}}}");
        const string Revive = "UIRoot/WndResurrectUIMgr(Clone)/Resurrect/";
        string run = GameRun.Play(data, "click StartBtn", "click StartGameButton", "wait 9", "show", "wait 8", "show",
            "click ResurrectBtn", "wait 8", "show", "click ResurrectBtn", "wait 1", "click OkBtn", "wait 1", "show",
            "click CloseBtn", "wait 3", "show");
        Assert.DoesNotContain("Exception", run);
        Assert.Contains("UIRoot/WndResurrectUIMgr(Clone)/FreeResurrect/Icon: sprite 7001", run);
        Assert.Contains(Revive + "ResurrectBtn/Potions: label \"1\"", run);
        Assert.Contains(Revive + "ResurrectBtn/Potions: label \"0\"", run);
        Assert.Contains(Revive + "Times: label \"2\"", run);
        Assert.Contains("not paid", run);
        Assert.Contains(Result + "TotalScore", run);
        string saved = System.IO.File.ReadAllText(System.IO.Path.Combine(data, "GameProfile.txt"));
        Assert.Contains("\"resurgenceEnergy\":0", saved.Replace(" ", ""));
    }

    /// <summary>
    /// The revive screen drops pickups from the revive drop table where the runner fell; after the
    /// potion revive the runner picks them up at once and runs on, and their tips show one after
    /// the other.
    /// </summary>
    [Fact]
    public void APotionReviveDropsPickupsTheRunnerPicksUpAndRunsOn()
    {
        string data = GameRun.NewDataFolder();
        System.IO.File.WriteAllText(System.IO.Path.Combine(data, "GameProfile.txt"),
            "{\"Player\": {\"coinCount\": 2000, \"specialCurrencyCount\": 20, \"energyCount\": 5, \"resurgenceEnergy\": 1, \"activePlayerCharacter\": 1001}}");
        Process server;
        string url = GameRun.StartServer(out server);
        string run;
        try
        {
            run = GameRun.PlayWithServer(data, url, "click StartBtn", "click StartGameButton", "wait 9", "show",
                "click ResurrectBtn", "wait 1.5", "show", "wait 2", "show");
        }
        finally
        {
            server.Kill();
        }
        Assert.DoesNotContain("Exception", run);
        Assert.DoesNotContain("not spawned by this pool", run);
        MatchCollection coins = Regex.Matches(run, Regex.Escape(Hud) + "Coin: label \"([0-9]+)\"");
        MatchCollection meters = Regex.Matches(run, Regex.Escape(Hud) + "Distance: label \"([0-9]+)m\"");
        Assert.True(int.Parse(coins[1].Groups[1].Value) > int.Parse(coins[0].Groups[1].Value));
        Assert.True(int.Parse(meters[2].Groups[1].Value) > int.Parse(meters[1].Groups[1].Value));
        Assert.DoesNotContain(Result + "TotalScore", run);
        int shoeTip = run.IndexOf("GuidTip/Item/Name: label \"弹簧鞋\"");
        Assert.True(shoeTip > 0 && run.IndexOf("GuidTip/Item/Name: label \"护盾\"", shoeTip) > shoeTip);
    }

    /// <summary>
    /// Without energy the start asks to buy energy; SkyNet answers unpaid, so no run starts.
    /// </summary>
    [Fact]
    public void WithoutEnergyTheStartIsAPurchaseThatIsNotPaid()
    {
        string data = GameRun.NewDataFolder();
        System.IO.File.WriteAllText(System.IO.Path.Combine(data, "GameProfile.txt"),
            "{\"Player\": {\"coinCount\": 2000, \"specialCurrencyCount\": 20, \"energyCount\": 0, \"activePlayerCharacter\": 1001}}");
        string run = GameRun.Play(data, "click StartBtn", "click StartGameButton", "wait 1", "click OkBtn", "wait 5", "show");
        Assert.Contains("not paid", run);
        Assert.Contains(Lobby + "Bg/MoneyBar/Energy: label \"0\"", run);
        Assert.DoesNotContain("UIRoot/IngameUIMgr(Clone)", run);
        Assert.DoesNotContain("Exception", run);
    }

    /// <summary>
    /// Falling onto the bull of the start piece's left lane bounces off it with the 500 award;
    /// the score stays valid and the jump counts for the achievements.
    /// </summary>
    [Fact]
    public void JumpingOntoABullGivesItsAward()
    {
        string run = GameRun.Play(GameRun.NewDataFolder(), "click StartBtn", "click StartGameButton", "wait 3.6", "swipe left",
            "wait 3.8", "swipe up", "wait 2", "swipe right", "wait 6", "click CloseBtn", "wait 3", "click BackBtn", "wait 1", "show");
        Assert.DoesNotContain("Exception", run);
        Assert.DoesNotContain("数据异常", run);
        Assert.Contains("OneRoundJumpFromBullCount 0->1", run);
        Assert.True(Number(run, "Achievement/Score: label \"([0-9]+)\"") > 500);
    }
}
