using System.IO;
using Xunit;

/// <summary>
/// PK mode. The game runs inside the test process (one engine per process, so this class shares
/// the in-process collection); the PK page opens as the challenge chooser's PK button opens it,
/// and the player's commands drive the rest.
/// </summary>
[Collection("GameHost in-process")]
public class PkTests
{
    const string Page = "UIRoot/PKPanel(Clone)/Page/";
    const string Result = "UIRoot/PKPanel(Clone)/PVPPlayUI/Result/";

    static GameHost Boot(string data, StringWriter output)
    {
        GameHost host = new GameHost();
        host.Output = output;
        host.Boot(data, null, 1);
        PkPage.Instance.Open();
        host.Frames(2);
        return host;
    }

    [Fact]
    public void AWonMatchGrantsTheRewardAndKeepsItAfterARestart()
    {
        string data = GameRun.NewDataFolder();
        StringWriter output = new StringWriter();
        GameHost host = Boot(data, output);
        PlayerStats player = GameProfile.SharedInstance.Player;
        int integral = ISingleton<PVPLocalData>.Instance.AccountData.integral;
        int coins = player.coinCount;
        host.Run("show");
        Assert.Contains(Page + "Integral: label \"积分：" + integral + "\"", output.ToString());

        host.Run("click PkStartBtn");
        Assert.Equal(coins - 500, player.coinCount);
        host.Wait(5f);
        host.Run("show");
        Assert.Contains("UIRoot/IngameUIMgr(Clone)/IngameMain/EnemyScore: label", output.ToString());
        host.Wait(8f);
        host.Run("show");
        string result = output.ToString();
        int myScore = LevelResultMainUI.Instance.toatalScore;
        int enemyScore = ISingleton<PVPEnemyAI>.Instance.Score;
        Assert.True(myScore > enemyScore);
        Assert.Contains(Result + "MyScore: label \"我的得分 " + myScore + "\"", result);
        Assert.Contains(Result + "EnemyScore: label \"对手得分 " + enemyScore + "\"", result);
        Assert.Contains(Result + "Outcome: label \"胜利\"", result);
        Assert.Equal(integral + 100, ISingleton<PVPLocalData>.Instance.AccountData.integral);

        int mark = result.Length;
        host.Run("click BackBtn");
        host.Run("show");
        Assert.Contains(Page + "Integral: label \"积分：" + (integral + 100) + "\"", output.ToString().Substring(mark));
        Assert.DoesNotContain("Exception", output.ToString());

        string restart = GameRun.Play(data, "show");
        Assert.Contains("MoneyBar/Coin: label \"" + player.coinCount + "\"", restart);
        StringWriter again = new StringWriter();
        Boot(data, again).Run("show");
        Assert.Contains(Page + "Integral: label \"积分：" + (integral + 100) + "\"", again.ToString());
    }

    [Fact]
    public void AMatchThatCannotBePaidForDoesNotStart()
    {
        StringWriter output = new StringWriter();
        GameHost host = Boot(GameRun.NewDataFolder(), output);
        GameProfile.SharedInstance.Player.coinCount = 499;
        host.Run("click PkStartBtn");
        host.Wait(5f);
        host.Run("show");
        Assert.Contains(Page + "Tip: label \"金币不足，无法开始对战！\"", output.ToString());
        Assert.Equal(499, GameProfile.SharedInstance.Player.coinCount);
        Assert.False(GameController.SharedInstance.IsGameStarted);
        Assert.DoesNotContain("IngameMain/Score", output.ToString());
    }
}
