using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// PK mode, from a save where the PK unlock level (300005) is cleared: ChallengeBtn, then the
/// chooser's PkBtn, opens the PK page.
/// </summary>
public class PkTests
{
    const string Page = "UIRoot/PKPanel(Clone)/Page/";
    const string Result = "UIRoot/PKPanel(Clone)/PVPPlayUI/Result/";

    static string PkUnlockedData(string player)
    {
        string data = GameRun.NewDataFolder();
        File.WriteAllText(Path.Combine(data, "GameProfile.txt"), "{\"Profile\":{\"CurrentLevelID\":300005},\"Player\":{" + player + "}}");
        return data;
    }

    [Fact]
    public void AWonMatchGrantsTheRewardAndKeepsItAfterARestart()
    {
        string data = PkUnlockedData("\"coinCount\":2000");
        string output = GameRun.Play(data, "click ChallengeBtn", "click PkBtn", "show", "click PkStartBtn", "wait 5", "show",
            "wait 8", "show", "click BackBtn", "show");
        Assert.Contains(Page + "Integral: label \"积分：0\"", output);
        Assert.Contains(Page + "Cost: label \"入场：500金币\"", output);
        Assert.Contains("UIRoot/IngameUIMgr(Clone)/IngameMain/EnemyScore: label", output);
        Assert.Contains(Result + "MyScore: label \"我的得分 ", output);
        Assert.Contains(Result + "EnemyScore: label \"对手得分 ", output);
        Assert.Contains(Result + "Outcome: label \"胜利\"", output);
        string back = output.Substring(output.LastIndexOf(Result + "Outcome"));
        Assert.Contains(Page + "Integral: label \"积分：100\"", back);
        Assert.DoesNotContain("NullReferenceException", output);

        // 2000 - 500 entry + 1000 reward + the run's coins.
        string restart = GameRun.Play(data, "click ChallengeBtn", "click PkBtn", "show");
        Assert.Contains(Page + "Integral: label \"积分：100\"", restart);
        Assert.Matches("MoneyBar/Coin: label \"25[0-9][0-9]\"", restart);
    }

    /// <summary>
    /// On the left lane the run lays pooled coins again; the rival claims them as it did the first
    /// time, at its chance of 60 in 100.
    /// </summary>
    [Fact]
    public void TheRivalClaimsPickupsLaidAgain()
    {
        string output = GameRun.Play(PkUnlockedData("\"coinCount\":2000"), "click ChallengeBtn", "click PkBtn", "click PkStartBtn",
            "wait 3.6", "swipe left", "wait 8", "show", "wait 14", "show");
        MatchCollection coins = Regex.Matches(output, "IngameMain/Coin: label \"([0-9]+)\"");
        MatchCollection rival = Regex.Matches(output, "IngameMain/EnemyScore: label \"([0-9]+)\"");
        int coinGain = int.Parse(coins[1].Groups[1].Value) - int.Parse(coins[0].Groups[1].Value);
        int rivalGain = int.Parse(rival[1].Groups[1].Value) - int.Parse(rival[0].Groups[1].Value);
        Assert.True(coinGain > 10 && rivalGain * 3 > coinGain, coinGain + " coins, rival " + rivalGain);
    }

    [Fact]
    public void AMatchThatCannotBePaidForDoesNotStartAndTheShopReturnsToThePage()
    {
        string output = GameRun.Play(PkUnlockedData("\"coinCount\":499"), "click ChallengeBtn", "click PkBtn", "click PkStartBtn",
            "wait 5", "show", "click CloseBtn", "show");
        string shop = output.Substring(0, output.IndexOf(Page));
        Assert.Contains("UIRoot/PELRIMEXShopMgr(Clone)/ShopMainUI/CoinTab", shop);
        Assert.Contains("MoneyBar/Coin: label \"499\"", shop);
        Assert.DoesNotContain("IngameMain/Score", output);
        Assert.Contains(Page + "PkStartBtn: button", output);
    }
}

/// <summary>
/// The lottery's integral tip, which the lottery opens when its integral is short: it runs in the
/// test process (the in-process collection), as the lottery screen itself is not there yet.
/// </summary>
[Collection("GameHost in-process")]
public class PkInProcessTests
{
    [Fact]
    public void TheIntegralTipLeadsToThePkPageOnceItIsUnlocked()
    {
        GameHost host = new GameHost();
        StringWriter output = new StringWriter();
        host.Output = output;
        host.Boot(GameRun.NewDataFolder(), null, 1);
        int levelId = GameProfile.SharedInstance.CurrentLevelID;
        GameProfile.SharedInstance.CurrentLevelID = 300005;
        GameLevelMgr.SharedInstance.UpdateLevelState();
        try
        {
            PELRIMEXGuideCommonDilalogMgr.Instance.OpenIDGotoPkUI();
            host.Frames(2);
            host.Run("show");
            host.Run("click GuideOkBtn");
            host.Run("show");
        }
        finally
        {
            // The profile carries over to the other in-process tests.
            GameProfile.SharedInstance.CurrentLevelID = levelId;
            GameLevelMgr.SharedInstance.UpdateLevelState();
        }
        Assert.Contains("GuideCommonDilalog/GuideContent: label \"积分不足，去PK赢取积分吧！\"", output.ToString());
        Assert.Contains("UIRoot/PKPanel(Clone)/Page/PkStartBtn: button", output.ToString());
    }
}
