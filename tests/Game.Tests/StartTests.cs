using System.Diagnostics;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Full object path and kind as printed by the show command; the test expects it online and
    /// absent offline.
    /// </summary>
    const string DropRankButton = "UIRoot/Lobby(Clone)/CharacterSelect/DropRankBtn: button";

    [Fact]
    public void TheGameBootsAndAnswersCommands()
    {
        // Each run gets a new data folder; the unknown click must produce an error line instead of
        // an exception.
        string output = GameRun.Play(GameRun.NewDataFolder(), "show", "wait 0.5", "swipe left", "key Escape", "click NoSuchButton");
        Assert.Contains("error: click NoSuchButton: no active object NoSuchButton", output);
        Assert.Contains("SkyNet.ShowExit", output);
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void TheDropRankButtonFollowsTheServersDropConfig()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            string online = GameRun.PlayWithServer(GameRun.NewDataFolder(), url, "wait 1", "show");
            Assert.Contains(DropRankButton, online);
            Assert.DoesNotContain("Exception", online);
        }
        finally
        {
            // Killing the server in finally keeps it from outliving a failed assertion.
            server.Kill();
        }
        // This run has no server, so the drop rank button must not appear.
        string offline = GameRun.Play(GameRun.NewDataFolder(), "wait 1", "show");
        Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Coin: label \"2000\"", offline);
        Assert.DoesNotContain(DropRankButton, offline);
    }
}
