using System.IO;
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

    [Fact]
    public void AMatchThatCannotBePaidForDoesNotStart()
    {
        string output = GameRun.Play(PkUnlockedData("\"coinCount\":499"), "click ChallengeBtn", "click PkBtn", "click PkStartBtn", "wait 5", "show");
        Assert.Contains(Page + "Tip: label \"金币不足，无法开始对战！\"", output);
        Assert.Contains("MoneyBar/Coin: label \"499\"", output);
        Assert.DoesNotContain("IngameMain/Score", output);
    }
}
